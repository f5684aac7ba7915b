/*
 * Desktop pointer controller whose factory builds one manager per
 * DesktopPointerControllerComponent. On desktop the menu and UI-pointer flags never turn on.
 */
using Evvavo.PlatformAdapter;
using Evvavo.UI;

namespace Evvavo.DesktopInput
{
    public class DesktopPointerController : PointerController
    {
        public DesktopPointerController()
        {
            Managers = new ComponentWrapFactory<PointerManager, DesktopPointerManager, DesktopPointerControllerComponent>();
        }

        /// <summary>
        /// The setter discards the value.
        /// </summary>
        public override bool IsMenuOpened { set { } }
        
        public class DesktopPointerManager : PointerManager, IInitializable<DesktopPointerControllerComponent>
        {
            private bool _isMenuOpened;

            public override bool IsMenuOpened
            {
                get => _isMenuOpened;
                // Stores false whatever is assigned, so the getter always returns false;
                // ShowUIPointer below behaves the same way.
                set => _isMenuOpened = false;
            }

            private bool _showUiPointer = false;
            public override bool ShowUIPointer
            {
                get => _showUiPointer;
                set => _showUiPointer = false;
            }

            public void Init(DesktopPointerControllerComponent monoBehaviour)
            {
                // The same manager instance is registered as both the right and the left manager.
                InputAdapter.Instance.PointerController.SetRightManager(this);
                InputAdapter.Instance.PointerController.SetLeftManager(this);
            }
        }
    }
}
