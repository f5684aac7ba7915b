using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Evvavo.Client
{
    /// <summary>
    /// What a command sent to the host application is; sent by name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PipeCommandType
    {
        ScriptError,
        ScriptExecutionLine
    }
}
