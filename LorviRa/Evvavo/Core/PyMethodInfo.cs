/*
 * Collects one Python method's decorators and argument texts, then Write renders them as a def or
 * async def line followed by a docstring or a pass body. Decorators and arguments are written in
 * the order they were added, and SetArguments throws away the ones added before it. The docstring
 * is written by PyModuleInfo.WriteDoc, one indent deeper than the def.
 */
using System.Collections.Generic;
using System.Text;

namespace Evvavo.Core
{
    /// <summary>
    /// A method of a generated Python class: decorators, typed arguments, return type and docstring.
    /// </summary>
    public class PyMethodInfo
    {
        private readonly List<string> _arguments = new List<string>();
        private readonly List<string> _attributes = new List<string>();

        public string Name { get; }
        public bool IsCoroutine { get; }
        public string ReturnType { get; }
        public string Doc { get; set; }

        public PyMethodInfo(string name, bool isCoroutine, string returnType)
        {
            Name = name;
            IsCoroutine = isCoroutine;
            ReturnType = returnType;
        }

        public void AddArgument(string name, string type = null)
        {
            // Without a type the name is written bare: AddArgument("self") gives "self", and
            // AddArgument("x", "float") gives "x: float".
            _arguments.Add(type == null ? name : $"{name}: {type}");
        }

        /// <summary>
        /// Replaces the arguments by ready "name: type" texts.
        /// </summary>
        public void SetArguments(IEnumerable<string> arguments)
        {
            _arguments.Clear();
            _arguments.AddRange(arguments);
        }

        /// <summary>
        /// Adds a decorator line, such as "@property".
        /// </summary>
        public void AddAttribute(string attribute)
        {
            _attributes.Add(attribute);
        }

        internal void Write(StringBuilder sb, string indent)
        {
            foreach (var attribute in _attributes)
            {
                sb.Append(indent).AppendLine(attribute);
            }

            // Arguments are joined with ", ", so a method f with no arguments and return type
            // "None" becomes "def f() -> None:".
            sb.Append(indent).Append(IsCoroutine ? "async def " : "def ").Append(Name)
                .Append('(').Append(string.Join(", ", _arguments)).Append(") -> ").Append(ReturnType).AppendLine(":");
            // A blank or whitespace-only Doc gives a pass body, because Python needs a statement
            // after the colon.
            if (string.IsNullOrWhiteSpace(Doc))
            {
                sb.Append(indent).AppendLine("    pass");
            }
            else
            {
                PyModuleInfo.WriteDoc(sb, indent + "    ", Doc);
            }
        }
    }
}
