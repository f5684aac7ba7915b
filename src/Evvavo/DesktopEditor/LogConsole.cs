/*
 * A timed message strip for the editor that stretches across the space between the left and right
 * sidebars. Each StartShowMessage call starts a coroutine that shows the text and a background for
 * a fixed time, then clears both. Resize runs every frame, so the width follows the sidebars as
 * they move or resize. The static IsShown tells other code whether a message is on screen.
 */
using System.Collections;
using System.Linq;
using DesktopEditor.Scripts.EditorUI;
using Evvavo.Log;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor
{
    public class LogConsole : MonoBehaviour
    {
        [SerializeField] private RectTransform leftSidebar;
        [SerializeField] private RectTransform rightSidebar;
        [SerializeField] private TextMeshProUGUI textToShow;
        [SerializeField] private Image backgroundImage;

        /// <summary>
        /// Static, so it reflects whichever coroutine last set or cleared it, across all consoles.
        /// </summary>
        public static bool IsShown { get; private set; } = false;
        
        private void Update()
        {
            Resize();
        }

        private void Start()
        {
            textToShow.text = "";
            backgroundImage.enabled = false;
        }

        private void OnEnable()
        {
            textToShow.text = "";
            backgroundImage.enabled = false;
        }

        private void OnDisable()
        {
            // Deactivating the object stops the coroutine before it can clear the flag, so the
            // flag is reset here.
            IsShown = false;
        }

        public void StartShowMessage(string message)
        {
            StartCoroutine(ShowMessage(message, Color.white, DefaultShowTime));
        }
        public void StartShowMessage(string message, Color color)
        {
            StartCoroutine(ShowMessage(message, color, DefaultShowTime));
        }
        /// <summary>
        /// The text is ErrorHeader, the code's description and, if given, ":: " plus the extra
        /// text, joined by spaces and shown in the errorText color.
        /// </summary>
        public  void StartShowErrorMessage(int errorCode, string additionalMessage = "")
        {
            var msg = string.IsNullOrEmpty(additionalMessage) ? "" : ":: " + additionalMessage;
            StartShowMessage(ErrorHeader + " " + ErrorHelper.GetErrorDescByCode(errorCode) + " " + msg, errorText);
        }

        /// <summary>
        /// Calls are neither queued nor cancelled: a new message replaces the text at once, and the
        /// first timer to end clears whatever is shown.
        /// </summary>
        private IEnumerator ShowMessage(string message, Color color, float time)
        {
            backgroundImage.enabled = true;
            textToShow.text = message;
            textToShow.color = color;
            IsShown = true;
            
            yield return new WaitForSeconds(time);
            
            textToShow.text = "";
            backgroundImage.enabled = false;
            IsShown = false;
        }
        
        private void Resize()
        {
            var leftCorners = new Vector3[4]; 
            leftSidebar.GetWorldCorners(leftCorners); 

            var rightCorners = new Vector3[4]; 
            rightSidebar.GetWorldCorners(rightCorners);

            // Smallest x among the right sidebar's corners, capped at 10000.
            var leftx = rightCorners
                        .Select(corner => corner.x)
                        .Concat(new float[]{10000})
                        .Min(); 
            
            // Largest x among the left sidebar's corners, floored at 0.
            var rightx = leftCorners
                         .Select(corner => corner.x)
                         .Concat(new float[]{0})
                         .Max();

            var rectTransform = this.gameObject.GetComponent<RectTransform>();
            var rect = rectTransform.rect;
            // World distance between the sidebars, converted to canvas units. For example, edges
            // at 300 and 1500 with scale factor 1.5 give a width of 1200 / 1.5 = 800.
            var offsetWidth = System.Math.Abs(rightx - leftx);
            var newWidth = offsetWidth / CanvasDPIScaler.ScaleFactor;
            var originalHeight = rect.height;
            var originalPos = rect.position;

            // Only the width is recomputed; the height and vertical anchored position are kept.
            rectTransform.sizeDelta = new Vector2(newWidth, originalHeight); 
            rectTransform.anchoredPosition = new Vector2(originalPos.x, rectTransform.anchoredPosition.y);
        }

        private const float DefaultShowTime = 5f;
        private const string ErrorHeader = "Error: ";
        private readonly Color errorText = new Color(0.8f, 0.18f, 0.18f, 1);
    }
}
