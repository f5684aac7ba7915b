/*
 * Shows or hides the VR, AR and desktop play buttons according to FeatureManager availability. It
 * checks once in Awake and again on every feature activity change. The handler subscribed in Awake
 * is removed in OnDestroy, so a destroyed group receives no further callbacks.
 */
using Evvavo.Data;

namespace Evvavo.DesktopEditor
{
    public class GameModeButtonsGroup : UnityEngine.MonoBehaviour
    {
        public UnityEngine.GameObject VRButton;
        public UnityEngine.GameObject ARButton;
        public UnityEngine.GameObject NettleDeskButton;

        private void Awake()
        {
            RefreshState();
            FeatureManager.FeatureActiveChanged += OnFeatureActiveChanged;
        }

        /// <summary>
        /// The changed feature and its state are ignored; all three buttons are checked again.
        /// </summary>
        private void OnFeatureActiveChanged(Feature feature, bool isActive)
        {
            RefreshState();
        }

        private void RefreshState()
        {
            VRButton.SetActive(FeatureManager.IsAvailable(Feature.GamePortalVrMode));
            NettleDeskButton.SetActive(FeatureManager.IsAvailable(Feature.DesktopGamePlay));
            ARButton.SetActive(FeatureManager.IsAvailable(Feature.GamePortalArMode));
        }

        private void OnDestroy()
        {
            FeatureManager.FeatureActiveChanged -= OnFeatureActiveChanged;
        }
    }
}
