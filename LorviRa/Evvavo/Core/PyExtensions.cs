/*
 * Turns arbitrary display text into Python identifiers for generated code. GetPythonName
 * transliterates the text with Unidecoder and keeps only letters, digits and spaces. It joins the
 * words in camelCase and prefixes "obj" when the result would be empty or start with a digit. It
 * then passes the result through GetValidName, which, like TryGetValidName, appends an underscore
 * to an exact, case-sensitive Python keyword match.
 */
using System.Linq;
using UnidecodeSharpFork;

namespace Evvavo.Core
{
    /// <summary>
    /// Cодержит дополнительные методы по работе со структурой Python.
    /// </summary>
    public static class PyExtensions
    {
        private static readonly string[] ReservedNames =
        {
            "False",      "await",      "else",       "import",   "pass",
            "None",       "break",      "except",     "in",       "raise",
            "True",       "class",      "finally",    "is",       "return",
            "and",        "continue",   "for",        "lambda",   "try",
            "as",         "def",        "from",       "nonlocal", "while",
            "assert",     "del",        "global",     "not",      "with",
            "async",      "elif",       "if",         "or",       "yield",
        };

        private const string Prefix = "obj";

        public static string GetValidName(string name)
        {
            return ReservedNames.Contains(name) ? $"{name}_" : name;
        }
        
        /// <summary>
        /// Example: "hello world 2go" splits into hello, world and 2go and becomes "helloWorld2go";
        /// "None" becomes "none", which is no longer a keyword.
        /// </summary>
        public static string GetPythonName(this string name)
        {
            name = Unidecoder.Unidecode(name);

            if (string.IsNullOrEmpty(name))
                return Prefix;

            var buf = new System.Text.StringBuilder();
            foreach (var c in name.Where(c => char.IsLetterOrDigit(c) || c == ' '))
            {
                buf.Append(c);
            }

            // Splitting on single spaces leaves empty pieces for runs of spaces; dropping them
            // lets "a  b" still give two words.
            string[] parts = buf.ToString().Split(' ')
                .Where(s => s.Length > 0).ToArray();
            if (parts.Length == 0)
            {
                return Prefix;
            }

            buf = new System.Text.StringBuilder();
            buf.Append(parts[0].ToLower()); // first part must not be capitalized

            for (int i = 1; i < parts.Length; i++)
            {
                var part = parts[i];
                if (part.Length > 0)
                {
                    buf.Append(char.ToUpper(part[0]));
                    if (part.Length > 1)
                    {
                        buf.Append(part.Substring(1).ToLower());
                    }
                }
            }

            string result = buf.ToString();
            // "3d model" becomes "3dModel" here and "obj3dModel" after the prefix, since a Python
            // identifier cannot start with a digit.
            if (result.Length > 0 && char.IsDigit(result[0]))
            {
                result = Prefix + result;
            }
            return GetValidName(result);
        }

        /// <summary>
        /// Same check as GetValidName, but it also reports whether the name had to change: true
        /// with "name_" for a keyword, and false with the name unchanged otherwise.
        /// </summary>
        public static bool TryGetValidName(string sourceName, out string validName)
        {
            if (ReservedNames.Contains(sourceName))
            {
                validName = $"{sourceName}_";
                return true;
            }

            validName = sourceName;
            return false;
        } 
    }
}
