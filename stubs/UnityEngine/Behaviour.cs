// Stand-in of Unity's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value)
                {
                    return;
                }

                m_enabled = value;
                if (value && m_awoken && gameObject.activeInHierarchy)
                {
                    Activate();
                }
                else if (!value)
                {
                    base.Deactivate();
                }
            }
        }

        public bool isActiveAndEnabled => m_enabled && !m_destroyed && gameObject.activeInHierarchy;

        internal override bool IsEnabled => m_enabled;
    }
}
