/*
 * Drives a speech bubble with coroutines. SayText and StopSpeaking both go through Play, which
 * stops the running coroutine before starting the new one, so only one replica or hide runs at a
 * time and a new call cuts off the old one mid-fade or mid-typing. Speak, Hide and Fade nest by
 * yielding each other's enumerators. The events fire right after the coroutine starts, not when
 * the bubble finishes.
 */
using System;
using System.Collections;
using Evvavo;
using TMPro;
using UnityEngine;

namespace AnimalsHelperLibrary
{
    /// <summary>
    /// Says replicas in a speech bubble: the bubble (at Scale) fades in over FadeTime, the text is typed out at
    /// SpeechSpeed characters a second when IsAnimateText, and HideDelay seconds after the replica's end the bubble
    /// fades out when HideBubbleAtTheEndOfReplica. Without ShowTextBubble no bubble is shown.
    /// </summary>
    public class Talkable : MonoBehaviour
    {
        [SerializeField] private CanvasGroup _bubble;
        [SerializeField] private TMP_Text _header;
        [SerializeField] private TMP_Text _message;

        [field: SerializeField] public float Scale { get; set; } = 1f;
        [field: SerializeField] public float FadeTime { get; set; } = 0.3f;
        [field: SerializeField] public float HideDelay { get; set; } = 2f;
        [field: SerializeField] public float SpeechSpeed { get; set; } = 20f;
        [field: SerializeField] public bool HideBubbleAtTheEndOfReplica { get; set; } = true;
        [field: SerializeField] public bool IsAnimateText { get; set; } = true;
        [field: SerializeField] public bool ShowTextBubble { get; set; } = true;
        [field: SerializeField] public bool BubbleLookAtPlayer { get; set; } = true;

        /// <summary>
        /// Raised with the header, then the message.
        /// </summary>
        public event Action<string, string> ShowTextCalled;
        public event Action HideTextCalled;

        private Coroutine _replica;

        private void Awake()
        {
            // The bubble starts hidden and fully transparent, so the first Fade(1f) runs up from
            // 0.
            _bubble.alpha = 0f;
            _bubble.gameObject.SetActive(false);
        }

        public void SayText(string message, string header)
        {
            // A null message becomes empty, so the typing loop can read its Length.
            Play(Speak(message ?? "", header));
            ShowTextCalled?.Invoke(header, message);
        }

        public void StopSpeaking()
        {
            Play(Hide());
            HideTextCalled?.Invoke();
        }

        private void LateUpdate()
        {
            Camera camera = CameraManager.CurrentCamera;
            if (BubbleLookAtPlayer && _bubble.gameObject.activeSelf && camera)
            {
                // A canvas is read from its back, so it faces away from the viewer.
                _bubble.transform.rotation = Quaternion.LookRotation(_bubble.transform.position - camera.transform.position);
            }
        }

        private void Play(IEnumerator routine)
        {
            if (_replica != null)
            {
                StopCoroutine(_replica);
            }

            _replica = StartCoroutine(routine);
        }

        private IEnumerator Speak(string message, string header)
        {
            _header.text = header;
            _message.text = "";
            if (!ShowTextBubble)
            {
                // The header is still set, but any bubble left from an earlier replica is faded
                // out.
                yield return Hide();
                yield break;
            }

            _bubble.transform.localScale = Vector3.one * Scale;
            _bubble.gameObject.SetActive(true);
            yield return Fade(1f);
            // shown counts characters as a float. At 20 a second with 0.05 s frames, each frame
            // adds 1, so a 10-character message takes 10 frames. When IsAnimateText is false or
            // SpeechSpeed is not positive, the loop is skipped and the full text appears at once.
            for (float shown = 0f; IsAnimateText && SpeechSpeed > 0f && shown < message.Length; shown += Time.deltaTime * SpeechSpeed)
            {
                _message.text = message.Substring(0, (int)shown);
                yield return null;
            }

            _message.text = message;
            if (HideBubbleAtTheEndOfReplica)
            {
                yield return new WaitForSeconds(HideDelay);
                yield return Hide();
            }
        }

        private IEnumerator Hide()
        {
            yield return Fade(0f);
            _bubble.gameObject.SetActive(false);
        }

        private IEnumerator Fade(float alpha)
        {
            while (!Mathf.Approximately(_bubble.alpha, alpha))
            {
                // Each frame moves alpha by deltaTime / FadeTime, so with FadeTime 0.3 a full fade
                // takes about 0.3 s. A FadeTime of 0 or less jumps straight to the target.
                _bubble.alpha = FadeTime > 0f ? Mathf.MoveTowards(_bubble.alpha, alpha, Time.deltaTime / FadeTime) : alpha;
                yield return null;
            }
        }
    }
}
