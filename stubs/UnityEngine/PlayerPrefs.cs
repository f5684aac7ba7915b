// Stand-in of Unity's PlayerPrefs: a JSON file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, JsonElement> s_values;
        private static string s_loadedFrom;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_values == null || s_loadedFrom != FilePath)
                {
                    s_loadedFrom = FilePath;
                    s_values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }

                return s_values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetFloat(string key, float value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));

        private static void Set<T>(string key, T value)
        {
            // Both Set and DeleteAll write the file at once here, whereas Unity keeps changes in
            // memory until Save is called or the application quits.
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }
    }
}
