/*
 * Provides one app-wide EventBus through a persistent singleton, with static Subscribe,
 * Unsubscribe and RaiseEvent calls that forward to it. The bus is created in Awake and cleared
 * whenever the project scene is cleared.
 */
using UnityEngine;
using Evvavo.Events;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// The negative order runs this Awake before default-order scripts, so Instance exists when
    /// they subscribe.
    /// </summary>
    [DefaultExecutionOrder(-500)]
    public class EvvavoEditorEvents : MonoBehaviour
    {
        public static EvvavoEditorEvents Instance { get; private set; }

        public EventBus EventBus { get; private set; }

        public static void Subscribe<T>(IEventReceiver<T> receiver) where T : struct, IEvent
        {
            Instance.EventBus.Register<T>(receiver);
        }

        public static void Unsubscribe<T>(IEventReceiver<T> receiver) where T : struct, IEvent
        {
            Instance.EventBus.Unregister<T>(receiver);
        }

        private void Awake()
        {
            if (Instance)
            {
                // Only this component is destroyed, not its GameObject.
                Destroy(this);
                return;
            }

            Instance = this;
            DontDestroyOnLoad(gameObject);
            EventBus = new EventBus();
            ProjectData.SceneCleared += OnSceneCleared;
        }

        public static void RaiseEvent<T>(in T @event) where T : struct, IEvent
        {
            Instance.EventBus.Raise<T>(@event);
        }

        private void OnDestroy()
        {
            ProjectData.SceneCleared -= OnSceneCleared;
        }

        private void OnSceneCleared()
        {
            // Drops every registered receiver, so receivers must subscribe again after a scene
            // clear.
            EventBus.Clear();
        }
    }
}
