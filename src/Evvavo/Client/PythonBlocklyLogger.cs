/*
 * Reports Python script activity from PythonSceneLogic to the command pipe. Errors are sent at
 * once as ScriptError commands, while executed line numbers are collected into a set and flushed
 * as ScriptExecutionLine batches by one background loop. Trace starts that loop on demand, the
 * _hasSendingTask flag keeps it to a single instance, and the loop ends once
 * PythonSceneLogic.Instance is gone. Error messages are stripped of markup before sending.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Evvavo;
using Evvavo.Core;

namespace Evvavo.Client
{
    /// <summary>
    /// Выводит логи о запуске кода в SceneManager
    /// </summary>
    /// <example>[{"id":0,"lineNumber":23,"log":"convert_to_color(red, 1) ","logType":"LineExecuted","xmlId":"petaja"}]</example>
    public class PythonBlocklyLogger : MonoBehaviour
    {
        [SerializeField] private CommandPipe _commandPipe;

        /// <summary>
        /// Line numbers executed since the last flush; being a set, a line run many times between
        /// flushes is sent only once.
        /// </summary>
        private readonly HashSet<int> _executionLines = new HashSet<int>();
        private readonly WaitForSeconds _waitForSeconds = new WaitForSeconds(1f);
        private bool _hasSendingTask;

        private void Awake()
        {
            PythonSceneLogic.ErrorHandled += SendError;
            PythonSceneLogic.LineExecuted += Trace;
        }

        private void OnDestroy()
        {
            PythonSceneLogic.ErrorHandled -= SendError;
            PythonSceneLogic.LineExecuted -= Trace;
        }

        private void SendError(string moduleName, int lineNumber, string message)
        {
            var pipeCommand = new
            {
                type = PipeCommandType.ScriptError,
                projectId = ProjectData.ProjectId,
                data = new
                {
                    objectId = moduleName,
                    text = RemoveHtmlTagsComplete(message),
                    sceneId = ProjectData.SceneId,
                    lineNumber = lineNumber
                }
            };

            // Drops the failed line from the pending batch so it is not also reported as executed.
            _executionLines.Remove(lineNumber);

            _commandPipe.SendPipeCommand(pipeCommand, false);
        }
        
        private void Trace(int lineNumber, string functionName)
        {
            _executionLines.Add(lineNumber);

            // A loop is already running and will pick up the new line on its next pass.
            if (_hasSendingTask)
            {
                return;
            }
            
            _hasSendingTask = true;
            AsyncRunner.Execute(SendingPipeMessages());
        }

        private async Task SendingPipeMessages()
        {
            if (PythonSceneLogic.Instance)
            {
                while (PythonSceneLogic.Instance)
                {
                    if (_executionLines.Count <= 0)
                    {
                        // Polls once per second while nothing is pending instead of spinning.
                        await _waitForSeconds;
                        continue;
                    }

                    var pipeCommand = new
                    {
                        type = PipeCommandType.ScriptExecutionLine,
                        data = _executionLines,
                        sceneId = ProjectData.SceneId
                    };

                    _commandPipe.SendPipeCommand(pipeCommand, false);
                    _executionLines.Clear();
                }
            }

            // Cleared after the loop ends, so the next Trace starts a fresh loop.
            _hasSendingTask = false;
        }

        public static string RemoveHtmlTagsComplete(string html)
        {
            if(string.IsNullOrEmpty(html))
            {
                return html;
            }
            
            // Tags become apostrophes before entities are decoded, so "<b>x</b>" gives "'x'",
            // while "&lt;i&gt;" decodes to text "<i>" and stays.
            var text = System.Web.HttpUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", "'"));
            // Collapses whitespace runs, including decoded ones, to single spaces and trims, e.g.
            // "a\n  b " becomes "a b".
            return Regex.Replace(text, "\\s+", " ").Trim();
        }
    }
}
