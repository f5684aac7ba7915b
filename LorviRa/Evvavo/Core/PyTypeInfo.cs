/*
 * Describes one Python class and writes it as text. Each Add appends a writer delegate to
 * _members, and this fixes the output order across methods, fields and nested classes, while
 * _methods and _fields serve only lookups by name. Write emits the class header and then each
 * member one indent deeper, with a blank line before it; nested classes recurse through the same
 * Write.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Evvavo.Core
{
    /// <summary>
    /// A generated Python class; its methods, fields and nested classes are written in the order added.
    /// </summary>
    public class PyTypeInfo
    {
        private readonly List<PyMethodInfo> _methods = new List<PyMethodInfo>();
        private readonly List<PyFieldInfo> _fields = new List<PyFieldInfo>();
        private readonly List<Action<StringBuilder, string>> _members = new List<Action<StringBuilder, string>>();

        public string Name { get; }
        public string BaseName { get; }

        public PyTypeInfo(string name, string baseName = null)
        {
            Name = name;
            BaseName = baseName;
        }

        public void Add(PyMethodInfo method)
        {
            _methods.Add(method);
            _members.Add(method.Write);
        }

        public void Add(PyFieldInfo field)
        {
            _fields.Add(field);
            _members.Add(field.Write);
        }

        public void Add(PyTypeInfo type)
        {
            // Nested types are only written: FindMethod and IsContainsField cannot find them.
            _members.Add(type.Write);
        }

        public bool IsContainsField(string name)
        {
            return _fields.Exists(field => field.Name == name);
        }

        /// <summary>
        /// The first method added with this name, or null.
        /// </summary>
        public PyMethodInfo FindMethod(string name)
        {
            return _methods.Find(method => method.Name == name);
        }

        internal void Write(StringBuilder sb, string indent)
        {
            sb.Append(indent).Append("class ").Append(Name)
                .Append(BaseName == null ? "" : $"({BaseName})").AppendLine(":");
            // A class with no members gets a pass body, so the output is still valid Python.
            if (_members.Count == 0)
            {
                sb.Append(indent).AppendLine("    pass");
            }

            foreach (var write in _members)
            {
                sb.AppendLine();
                write(sb, indent + "    ");
            }
        }
    }
}
