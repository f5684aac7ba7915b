using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnidecodeSharpFork
{
    public static class Unidecoder
    {
        private static IReadOnlyDictionary<int, IReadOnlyList<string>> _characters;
        /// <summary>
        /// Loaded once, on first use, from Unicode.json in the current working directory, else from
        /// the program's folder (where the build puts it); a missing file throws.
        /// </summary>
        private static IReadOnlyDictionary<int, IReadOnlyList<string>> Characters =>
            _characters ?? (_characters = JsonConvert.DeserializeObject<Dictionary<int, IReadOnlyList<string>>>
                    (File.ReadAllText(File.Exists("Unicode.json") ? Path.Combine(Directory.GetCurrentDirectory(), "Unicode.json")
                        : Path.Combine(System.AppContext.BaseDirectory, "Unicode.json"))));
        
        /// <summary>
        /// Converts Unicode characters to their ACSII equivalent.
        /// </summary>
        /// <param name="input">The Unicode string.</param>
        /// <returns>The ASCII string.</returns>
        /// <example>"北亰" will be translated to "Bei Jing".</example>
        public static string Unidecode(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            if (input.All(x => x < 128))
                return input;

            // The table is keyed by the high byte, with the low byte indexing its entries;
            // characters with no table entry become empty.
            return string.Join(string.Empty, input.Select(c => 
                (c < 128) ? c.ToString() : 
                    (!Characters.TryGetValue(c >> 8, out var value) ? null : value[c & 255])));
        }

        public static string Unidecode(this char c)
        {
            return (c < 128) ? c.ToString() :
                (!Characters.TryGetValue(c >> 8, out var value)) ? string.Empty : value[c & 255];
        }
    }
}
