using System.IO;
using System.IO.Pipes;
using Newtonsoft.Json;
using UnityEngine;

namespace Evvavo.Client
{
    /// <summary>
    /// Sends commands to the host application as JSON, one a line, over the named pipe the start
    /// is given; without one they go nowhere.
    /// </summary>
    public class CommandPipe : MonoBehaviour
    {
        private const int ConnectTimeoutMs = 3000;

        public static string PipeName { get; set; }

        private NamedPipeClientStream _pipe;
        private StreamWriter _writer;

        /// <summary>With a pipe named, connects at once: the host application waits for the client.</summary>
        private void Awake()
        {
            if (!string.IsNullOrEmpty(PipeName))
            {
                Connect();
            }
        }

        public void SendPipeCommand(object command, bool log)
        {
            string json = JsonConvert.SerializeObject(command);
            if (log)
            {
                Debug.Log($"Pipe command: {json}");
            }

            if (string.IsNullOrEmpty(PipeName))
            {
                return;
            }

            if (_writer == null)
            {
                Connect();
            }

            _writer.WriteLine(json);
        }

        private void Connect()
        {
            _pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.Out);
            _pipe.Connect(ConnectTimeoutMs);
            _writer = new StreamWriter(_pipe) { AutoFlush = true };
        }

        private void OnDestroy()
        {
            _writer?.Dispose();
            _pipe?.Dispose();
        }
    }
}
