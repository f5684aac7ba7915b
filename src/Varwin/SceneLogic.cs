using System;
using System.Collections;
using System.Reflection;
using Evvavo;
using UnityEngine;

namespace Varwin
{
    /// <summary>
    /// Base of the scenes' generated logic (LogicOfSceneN). The start adds the scene's class to a
    /// logic object and calls Run: the scene's variables are created, PrepareScene runs until it
    /// yields true, then Setup, Events and the OnStart handlers. Every coroutine the logic starts
    /// is guarded: an exception is logged with its block scope and the rest of the scene goes on.
    /// </summary>
    public abstract class SceneLogic : MonoBehaviour
    {
        /// <summary>A scene variable; each change runs the ValueChanged handlers as coroutines.</summary>
        public class LogicVariable
        {
            public delegate IEnumerator ValueChangedHandler(object oldValue, object newValue);

            public event ValueChangedHandler ValueChanged;

            internal SceneLogic Owner;
            private object _value;

            public dynamic Value
            {
                get => _value;
                set
                {
                    object oldValue = _value;
                    _value = value;
                    if (!Equals(oldValue, _value) && ValueChanged != null && Owner)
                    {
                        foreach (ValueChangedHandler handler in ValueChanged.GetInvocationList())
                        {
                            Owner.StartCoroutine(handler(oldValue, _value));
                        }
                    }
                }
            }
        }

        /// <summary>The logic that runs now; collision handlers and scene switching go to it.</summary>
        public static SceneLogic Current { get; private set; }

        public ObjectCollection Collection { get; } = new ObjectCollection();

        protected event Func<IEnumerator> OnStart;

        protected SceneLogic()
        {
        }

        protected virtual IEnumerator PrepareScene()
        {
            yield return true;
        }

        protected virtual void Setup()
        {
        }

        protected virtual void Events()
        {
        }

        protected virtual void OnPlatformModeChangedToVr()
        {
        }

        protected virtual void OnPlatformModeChangedToDesktop()
        {
        }

        /// <summary>A shared object the scene takes over: it must be one of the scene's objects.</summary>
        protected IEnumerator LoadShared(Guid objectGuid, string objectId)
        {
            if (Collection.Get(int.Parse(objectId)) == null)
            {
                Debug.LogWarning($"Shared object {objectGuid} ({objectId}) is not in this scene");
            }

            yield break;
        }

        public new Coroutine StartCoroutine(IEnumerator routine) => base.StartCoroutine(Guard(routine));

        /// <summary>Starts the scene's logic on the objects spawned in the scene.</summary>
        public void Run()
        {
            Current = this;
            for (Type type = GetType(); type != typeof(SceneLogic); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType == typeof(LogicVariable))
                    {
                        var variable = (LogicVariable) field.GetValue(this) ?? new LogicVariable();
                        variable.Owner = this;
                        field.SetValue(this, variable);
                    }
                }
            }

            ProjectData.PlatformModeChanged += OnPlatformModeChanged;
            StartCoroutine(Drive());
        }

        internal static void LogError(Exception exception)
        {
            while (exception is TargetInvocationException && exception.InnerException != null)
            {
                exception = exception.InnerException;
            }

            Debug.LogError($"Logic error in {BlocklyLogger.Current?.ToString() ?? "the scene logic"}: {exception.Message}");
        }

        internal void RunHandler(MethodInfo handler, object[] args)
        {
            try
            {
                StartCoroutine((IEnumerator) handler.Invoke(this, args));
            }
            catch (Exception exception)
            {
                LogError(exception);
            }
        }

        private IEnumerator Drive()
        {
            IEnumerator prepare = PrepareScene();
            while (Step(prepare) && !true.Equals(prepare.Current))
            {
                yield return prepare.Current;
            }

            Do(Setup);
            Do(Events);
            foreach (Func<IEnumerator> start in OnStart?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                StartCoroutine(start());
            }
        }

        private static void Do(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                LogError(exception);
            }
        }

        private static IEnumerator Guard(IEnumerator routine)
        {
            while (Step(routine))
            {
                yield return routine.Current;
            }
        }

        private static bool Step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception exception)
            {
                LogError(exception);
                return false;
            }
        }

        private void OnPlatformModeChanged(PlatformMode mode)
        {
            Do(mode == PlatformMode.VR ? OnPlatformModeChangedToVr : OnPlatformModeChangedToDesktop);
        }

        private void OnDestroy()
        {
            ProjectData.PlatformModeChanged -= OnPlatformModeChanged;
            if (Current == this)
            {
                Current = null;
                Public.CollisionDispatcher.Clear();
            }
        }
    }
}
