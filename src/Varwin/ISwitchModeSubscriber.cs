using Evvavo;

namespace Varwin
{
    /// <summary>
    /// A component told of every game mode change of the object it sits on.
    /// </summary>
    public interface ISwitchModeSubscriber
    {
        void OnSwitchMode(GameMode newMode, GameMode oldMode);
    }
}
