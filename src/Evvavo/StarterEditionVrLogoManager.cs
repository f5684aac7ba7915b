/*
 * Fires the Animator trigger BlinkLogo once every _blinkInterval seconds, 300 by default, but only
 * for a demo license in VR mode.
 */
using UnityEngine;
using Evvavo.Data;

namespace Evvavo
{
    [RequireComponent(typeof(Animator))]
    public class StarterEditionVrLogoManager : MonoBehaviour
    {
        [SerializeField] private float _blinkInterval = 300f;
    
        /// <summary>
        /// Hashed once, so SetTrigger does not look up the name string on every call.
        /// </summary>
        private static readonly int BlinkLogo = Animator.StringToHash("BlinkLogo");
        private Animator _animator;
        private float _timeSinceLastBlink;

        private void Start()
        {
            _animator = GetComponent<Animator>();
            _timeSinceLastBlink = 0f;
        }

        private void Update()
        {
            _timeSinceLastBlink += Time.deltaTime;

            if (_timeSinceLastBlink < _blinkInterval)
            {
                return;
            }

            // The timer resets at every interval whatever the license or mode, so after switching
            // into VR the first blink can take up to a full interval.
            _timeSinceLastBlink = 0f;

            if (LicenseInfo.IsDemo && ProjectData.PlatformMode == PlatformMode.VR)
            {
                _animator.SetTrigger(BlinkLogo);
            }
        }
    }
}
