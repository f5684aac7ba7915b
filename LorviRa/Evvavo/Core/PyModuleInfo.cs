/*
 * Builds the text of a Python module: a fixed import header, then each added PyTypeInfo written at
 * top level in the order added, with two blank lines between them. WriteDoc is shared with the
 * method and field writers for their docstrings.
 */
using System.Collections.Generic;
using System.Text;

namespace Evvavo.Core
{
    /// <summary>
    /// A generated Python module: the imports its classes use, then the classes.
    /// </summary>
    public class PyModuleInfo
    {
        private const string Header =
            "from __future__ import annotations\n\n" +
            "import warnings\n" +
            "from types import CoroutineType\n" +
            "from typing import Any, Callable, List\n\n" +
            "import Evvavo\n" +
            "from Evvavo import Color, Object, Vector3\n";

        private readonly List<PyTypeInfo> _types = new List<PyTypeInfo>();

        public void Add(PyTypeInfo type)
        {
            _types.Add(type);
        }

        public string Generate()
        {
            var sb = new StringBuilder(Header);
            foreach (var type in _types)
            {
                sb.Append("\n\n");
                type.Write(sb, "");
            }

            // Line ends are turned into \n, since AppendLine adds the environment's newline while
            // the header and docstrings already use \n.
            return sb.ToString().Replace("\r\n", "\n");
        }

        /// <summary>
        /// Writes a docstring at the given indent; quotes and backslashes are escaped.
        /// </summary>
        internal static void WriteDoc(StringBuilder sb, string indent, string doc)
        {
            if (string.IsNullOrWhiteSpace(doc))
            {
                return;
            }

            string[] lines = doc.Replace("\r\n", "\n").Replace("\\", "\\\\").Replace("\"", "\\\"").Split('\n');
            sb.Append(indent).Append("\"\"\"").Append(lines[0]);
            for (int i = 1; i < lines.Length; i++)
            {
                sb.Append('\n');
                if (lines[i].Length > 0)
                {
                    sb.Append(indent).Append(lines[i]);
                }
            }

            // A one-line doc closes on the same line, as """text"""; a longer one puts the closing
            // quotes on their own indented line. Blank inner lines get no indent.
            sb.Append(lines.Length > 1 ? $"\n{indent}\"\"\"\n" : "\"\"\"\n");
        }
    }
}
