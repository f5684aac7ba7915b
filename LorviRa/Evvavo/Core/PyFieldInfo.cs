using System.Text;

namespace Evvavo.Core
{
    /// <summary>
    /// A class attribute of a generated Python class: "name: type" with its docstring.
    /// </summary>
    public class PyFieldInfo
    {
        public string Name { get; }
        public string Type { get; }
        public string Doc { get; set; }

        public PyFieldInfo(string name, string type)
        {
            Name = name;
            Type = type;
        }

        internal void Write(StringBuilder sb, string indent)
        {
            sb.Append(indent).Append(Name).Append(": ").AppendLine(Type);
            PyModuleInfo.WriteDoc(sb, indent, Doc);
        }
    }
}
