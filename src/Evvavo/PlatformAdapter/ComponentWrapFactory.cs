using System.Collections.Generic;
using UnityEngine;

namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// The piece is a TWrap made once for the object's TComponent (null without one) and, when it is
    /// IInitializable, handed that component.
    /// </summary>
    public class ComponentWrapFactory<TBase, TWrap, TComponent> : ComponentFactory<TBase> where TBase : class where TWrap : TBase, new() where TComponent : Component
    {
        private readonly Dictionary<TComponent, TWrap> _wraps = new Dictionary<TComponent, TWrap>();

        public override TBase GetFrom(GameObject gameObject)
        {
            var component = gameObject.GetComponent<TComponent>();
            if (!component)
            {
                return null;
            }

            if (!_wraps.TryGetValue(component, out TWrap wrap))
            {
                wrap = new TWrap();
                _wraps[component] = wrap;
                (wrap as IInitializable<TComponent>)?.Init(component);
            }

            return wrap;
        }
    }
}
