namespace Varwin.Core.Behaviours.ConstructorLib
{
    /// <summary>Switches the object on and off as a whole.</summary>
    public class ExportableBehaviour : VarwinBehaviour
    {
        public void Enable() => Wrapper.Activate();

        public void Disable() => Wrapper.Deactivate();
    }
}
