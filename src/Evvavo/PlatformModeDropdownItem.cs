/*
 * A dropdown entry that also carries the platform mode it selects.
 */
namespace Evvavo
{
    [System.Serializable]
    public class PlatformModeDropdownItem : LocalizedDropdownItem
    {
        public PlatformMode TargetPlatformMode;
    }
}
