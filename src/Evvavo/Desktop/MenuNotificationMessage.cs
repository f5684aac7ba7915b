/*
 * Animated notification panel. Show first slides the panel from its starting position to
 * TargetPosition. It then sets the message and widens the text field and the panel together to fit
 * the text plus padding. Each phase lasts AnimationTime. Awake records the panel's starting size
 * and position, which every show resets to first. HideImmediate also resets to them after stopping
 * any running show.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace Evvavo.Desktop
{
    public class MenuNotificationMessage : MonoBehaviour
    {
        /// <summary>
        /// Assigned in every Awake without a check, so the most recently awakened instance is the
        /// one other code reaches.
        /// </summary>
        public static MenuNotificationMessage Instance { get; private set; }
        
        private const float AnimationTime = 0.125f;
        
        public TMP_Text TextField;
        
        public RectTransform PanelRectTransform;
        public Vector2 TargetPosition;
        public float TextPadding = 22;

        private Vector2 _startSize;
        private Vector2 _startPosition;

        private void Awake()
        {
            Instance = this;
            _startSize = PanelRectTransform.sizeDelta;
            _startPosition = PanelRectTransform.anchoredPosition;
        }

        public void HideImmediate()
        {
            StopAllCoroutines();
            ResetParameters();
        }

        private void ResetParameters()
        {
            PanelRectTransform.anchoredPosition = _startPosition;
            PanelRectTransform.sizeDelta = _startSize;
        }

        public void Show(string message)
        {
            // Each call starts a new coroutine without stopping earlier ones.
            StartCoroutine(ShowCoroutine(message));
        }

        private IEnumerator ShowCoroutine(string message)
        {
            ResetParameters();
            var time = AnimationTime;
            while (time > 0)
            {
                // Remaining time over AnimationTime runs from 1 down toward 0, so the lerp moves
                // from the start position toward TargetPosition.
                PanelRectTransform.anchoredPosition = Vector2.Lerp(TargetPosition, _startPosition, time / AnimationTime);
                time -= Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            PanelRectTransform.anchoredPosition = TargetPosition;

            time = AnimationTime;
            TextField.text = message;
            // The preferred size is measured after the text is assigned, so it reflects the new
            // message.
            var textSize = TextField.GetPreferredValues();

            var targetTextSize = new Vector2(textSize.x + TextPadding, _startSize.y);
            // The panel grows by the same amount as the text: with a start width of 40, text width
            // 100 and padding 22, the text field becomes 122 and the panel 162.
            var targetRectSize = new Vector2(_startSize.x + textSize.x + TextPadding, _startSize.y);
            var startSize = new Vector2(0, _startSize.y);
            
            while (time > 0)
            {
                TextField.rectTransform.sizeDelta = Vector2.Lerp(targetTextSize, startSize, time / AnimationTime);
                PanelRectTransform.sizeDelta = Vector2.Lerp(targetRectSize, _startSize, time / AnimationTime);
                time -= Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }

            TextField.rectTransform.sizeDelta = targetTextSize;
            PanelRectTransform.sizeDelta = targetRectSize;
        }
    }
}
