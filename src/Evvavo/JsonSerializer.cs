/*
 * Thin wrappers over Newtonsoft's JsonConvert with its default settings, for serializing and
 * deserializing.
 */
using Newtonsoft.Json;

namespace Evvavo
{
    public static class JsonSerializer
    {
        public static string ToJson(object value) => JsonConvert.SerializeObject(value);
        public static T JsonDeserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }
}
