using Evvavo.PlatformAdapter;

namespace Evvavo.DesktopInput
{
    /// <summary>
    /// Desktop PlayerAppearance whose controller appearance is created by a factory that wraps a
    /// DesktopInteractControllerAppearanceComponent in a private adapter. The adapter forwards
    /// HideControllerOnGrab and DestroyComponent to the component given in Init, so Init must run
    /// before either is used.
    /// </summary>
    public class DesktopPlayerAppearance : PlayerAppearance
    {
        public DesktopPlayerAppearance() : base()
        {
            ControllerAppearance = new ComponentWrapFactory<InteractControllerAppearance, DesktopInteractControllerAppearance, DesktopInteractControllerAppearanceComponent>();
        }

        private class DesktopInteractControllerAppearance : InteractControllerAppearance, IInitializable<DesktopInteractControllerAppearanceComponent>
        {
            private DesktopInteractControllerAppearanceComponent _controllerAppearance;

            public override bool HideControllerOnGrab
            {
                // Write-only: the value goes straight to the component's hideControllerOnGrab
                // field.
                set => _controllerAppearance.hideControllerOnGrab = value;
            }
            
            public override void DestroyComponent()
            {
                _controllerAppearance.Destroy();
            }
            
            public void Init(DesktopInteractControllerAppearanceComponent monoBehaviour)
            {
                this._controllerAppearance = monoBehaviour;
            }
        }
    }
}
