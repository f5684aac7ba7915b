using System;
using System.Collections.Generic;
using UnityEngine;

namespace Varwin.Public
{
    /// <summary>
    /// A value per language code ("en", "ru", ...).
    /// </summary>
    [Serializable]
    public class LocalizedDictionary<T> : Dictionary<string, T>
    {
        /// <summary>
        /// The value in the given language, else the English one, else the default.
        /// </summary>
        public T GetValue(string language)
        {
            return TryGetValue(language ?? "en", out T value) || TryGetValue("en", out value) ? value : default;
        }

        public T GetValue(SystemLanguage language)
        {
            return GetValue(language == SystemLanguage.English ? "en" : language.ToString());
        }
    }
}
