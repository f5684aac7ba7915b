using Newtonsoft.Json;

namespace Evvavo
{
    public static class JsonSerializer
    {
        public static T JsonDeserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }
}
