/*
 * Shows a warning object after a delay each time this component is enabled. The warning is hidden
 * on enable, and a coroutine waits OpenDelay real-time seconds before activating it. Disabling the
 * component stops the coroutine, so the warning does not appear afterwards.
 */
using System.Collections;
using UnityEngine;

namespace Evvavo.UI
{
    public class HeadsetNotFoundWarning : MonoBehaviour
    {
        [SerializeField] 
        private float OpenDelay = 3f;
        [SerializeField] 
        private GameObject WarningRoot;

        private void OnEnable()
        {
            WarningRoot.SetActive(false);
            StartCoroutine(DoShowWinDelay());
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }

        private IEnumerator DoShowWinDelay()
        {
            // A real-time wait counts wall-clock seconds, so the delay still elapses when
            // Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(OpenDelay);
            
            WarningRoot.SetActive(true);
        }
    }
}
