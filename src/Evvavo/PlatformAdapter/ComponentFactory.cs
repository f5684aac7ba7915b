using UnityEngine;

namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// Gives an object's piece of the kind TBase.
    /// </summary>
    public abstract class ComponentFactory<TBase> where TBase : class
    {
        public abstract TBase GetFrom(GameObject gameObject);
    }

    /// <summary>
    /// The piece is the object's TComponent itself, added on first use.
    /// </summary>
    public class ComponentFactory<TBase, TComponent> : ComponentFactory<TBase> where TBase : class where TComponent : Component, TBase
    {
        public override TBase GetFrom(GameObject gameObject)
        {
            var component = gameObject.GetComponent<TComponent>();
            return component ? component : gameObject.AddComponent<TComponent>();
        }
    }
}
