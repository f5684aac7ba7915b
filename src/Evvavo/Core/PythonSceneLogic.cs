using System;
using IronPython.Hosting;
using IronPython.Runtime.Exceptions;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using UnityEngine;
using Varwin;

namespace Evvavo.Core
{
    /// <summary>
    /// Runs a scene's Python logic: the module's lines on Start, then its update() each frame. The
    /// module reaches the scene's objects as the C# logic does, by Collection.Get(instance id).
    /// </summary>
    public class PythonSceneLogic : MonoBehaviour
    {
        public static PythonSceneLogic Instance { get; private set; }

        /// <summary>
        /// Raised with the module's name, the line and the message of an error; the logic stops then.
        /// </summary>
        public static event Action<string, int, string> ErrorHandled;

        /// <summary>
        /// Raised with each line run and the function it is in.
        /// </summary>
        public static event Action<int, string> LineExecuted;

        public string ModuleName;
        public string Code;

        private ScriptEngine _engine;
        private dynamic _update;
        private int _currentLine;

        private void Awake() => Instance = this;

        private void Start()
        {
            _engine = Python.CreateEngine();
            Python.SetTrace(_engine, OnTrace);
            ScriptScope scope = _engine.CreateScope();
            scope.SetVariable("Collection", this);
            if (Run(() => _engine.CreateScriptSourceFromString(Code, ModuleName, SourceCodeKind.Statements).Execute(scope)))
            {
                scope.TryGetVariable("update", out _update);
            }
        }

        private void Update()
        {
            if (_update != null)
            {
                Run(() => _update());
            }
        }

        public Wrapper Get(int id) => GameStateData.GetObjectControllerInSceneById(id)?.Wrapper;

        private bool Run(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                _update = null;
                _engine.GetService<ExceptionOperations>().GetExceptionMessage(e, out string message, out _);
                ErrorHandled?.Invoke(ModuleName, e is SyntaxErrorException syntaxError ? syntaxError.Line : _currentLine, message);
                return false;
            }
        }

        /// <summary>
        /// Only the lines of this module (its code carries the module's name as its file name), not
        /// those of the modules it imports. The module's first line comes as its call, the others as lines.
        /// </summary>
        private TracebackDelegate OnTrace(TraceBackFrame frame, string result, object payload)
        {
            if (frame.f_code.co_filename == ModuleName && (result == "line" || result == "call" && frame.f_code.co_name == "<module>"))
            {
                _currentLine = (int) frame.f_lineno;
                LineExecuted?.Invoke(_currentLine, frame.f_code.co_name);
            }

            return OnTrace;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
