using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// The screen fade over a mode change: Alpha 1 is black, 0 clear. A blocked fade stays as it
    /// is.
    /// </summary>
    public class UIFadeInOutController : MonoBehaviour
    {
        public static UIFadeInOutController Instance { get; private set; }
        public static bool IsBlocked { get; set; }

        [SerializeField] private float _fadeSpeed = 2f;

        public float Alpha { get; private set; }

        private bool _fadingOut;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Clears the screen over 1 / speed seconds.
        /// </summary>
        public void StartFadeOut()
        {
            _fadingOut = !IsBlocked;
        }

        public void InstantFadeOut()
        {
            if (!IsBlocked)
            {
                _fadingOut = false;
                Alpha = 0;
            }
        }

        private void Update()
        {
            if (_fadingOut)
            {
                Alpha = Mathf.MoveTowards(Alpha, 0, _fadeSpeed * Time.unscaledDeltaTime);
                _fadingOut = Alpha > 0;
            }
        }
    }
}
