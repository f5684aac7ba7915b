using System;
using System.Collections.Generic;

namespace Evvavo.DesktopEditor.Commands
{
    /// <summary>
    /// The editor's undo history. A command is recorded when it is made; recording one drops the
    /// commands that were undone before it.
    /// </summary>
    public static class CommandsManager
    {
        private static readonly List<ICommand> History = new List<ICommand>();

        /// <summary>
        /// Index of the last command in effect; -1 when every command is undone.
        /// </summary>
        private static int _current = -1;

        public static event Action HistoryChanged;
        public static event Action OnUndo;
        public static event Action OnRedo;

        static CommandsManager()
        {
            // A scene loaded again starts a new history: the commands name the objects it replaced.
            ProjectData.SceneLoaded += Clear;
        }

        public static void AddCommand(ICommand command)
        {
            History.RemoveRange(_current + 1, History.Count - _current - 1);
            History.Add(command);
            _current = History.Count - 1;
            HistoryChanged?.Invoke();
        }

        public static void RemoveCommand(ICommand command)
        {
            int index = History.IndexOf(command);
            if (index < 0)
            {
                return;
            }

            History.RemoveAt(index);
            if (index <= _current)
            {
                _current--;
            }

            HistoryChanged?.Invoke();
        }

        public static bool CanUndo() => _current >= 0;

        public static bool CanRedo() => _current < History.Count - 1;

        public static void Undo()
        {
            if (!CanUndo())
            {
                return;
            }

            History[_current--].Undo();
            HistoryChanged?.Invoke();
            OnUndo?.Invoke();
        }

        public static void Redo()
        {
            if (!CanRedo())
            {
                return;
            }

            History[++_current].Execute();
            HistoryChanged?.Invoke();
            OnRedo?.Invoke();
        }

        private static void Clear()
        {
            History.Clear();
            _current = -1;
            HistoryChanged?.Invoke();
        }
    }
}
