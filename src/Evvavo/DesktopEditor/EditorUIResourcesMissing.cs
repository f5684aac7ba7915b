/*
 * Shows a warning above a scroll view that names which resource kinds are missing (image, model,
 * video, audio), and moves the scroll view's top edge down to make room for it. Callers switch
 * each kind on or off through SetMissing. Each accepted change rebuilds the message from a
 * localized base text followed by the localized names of the missing kinds, in bold and joined
 * with commas, or hides it and restores the original top offset when no kind is missing.
 */
using System.Collections.Generic;
using SmartLocalization;
using TMPro;
using UnityEngine;
using Evvavo.Data.ServerData;

namespace Evvavo.DesktopEditor
{
    public class EditorUIResourcesMissing : MonoBehaviour
    {
        [Tooltip("Padding for resources without missing message")]
        public int TopPaddingDefault = 3;

        [Tooltip("Padding for resources with missing message")]
        public int TopPaddingWithMessage = 38;

        [Header("Localization")]
        public string localizedKeyBase = "INSERT_KEY_HERE";
        public string localizedKeyVideo = "INSERT_KEY_HERE";
        public string localizedKeyImage = "INSERT_KEY_HERE";
        public string localizedKeyModel = "INSERT_KEY_HERE";
        public string localizedKeyAudio = "INSERT_KEY_HERE";

        public TextMeshProUGUI ResourcesMissingMessage;    
        public RectTransform ScrollViewRect;

        /// <summary>
        /// Only these four kinds are tracked, so SetMissing ignores any other type.
        /// </summary>
        private readonly Dictionary<ResourceRequestType, bool> _missingResources =
            new Dictionary<ResourceRequestType, bool>();

        private ResourceRequestType[] _types;
        private string _messageText;

        private RectTransform _rectTransform;
        private Vector2 _topScrollViewRect;

        private LanguageManager _languageManager;
        

        private void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
            // The unshifted top offset is captured before any message is shown, so HideText can
            // restore it.
            _topScrollViewRect = ScrollViewRect.offsetMax;
            ResourcesMissingMessage.enabled = false;
            _languageManager = LanguageManager.Instance;
            _languageManager.OnChangeLanguage += OnChangeLanguage;
            OnChangeLanguage(_languageManager);

            _missingResources.Add(ResourceRequestType.image, false);
            _missingResources.Add(ResourceRequestType.model, false);
            _missingResources.Add(ResourceRequestType.video, false);
            _missingResources.Add(ResourceRequestType.audio, false);
        }

        /// <summary>
        /// Text and layout are rebuilt on every call for a tracked type, even when the state does
        /// not change.
        /// </summary>
        public void SetMissing(ResourceRequestType type, bool state)
        {
            if (_missingResources.ContainsKey(type))
            {
                _missingResources[type] = state;
                MakeText();
            }
        }

        private void MakeText()
        {
            var hasMissing = false;
            List<string> missingTypes = new List<string>();
            
            foreach (KeyValuePair<ResourceRequestType, bool> item in _missingResources)
            {
                if (item.Value)
                {
                    switch (item.Key)
                    {
                        case ResourceRequestType.image:
                        {
                            missingTypes.Add(LanguageManager.Instance.GetTextValue(localizedKeyImage));
                            break;
                        }

                        case ResourceRequestType.model:
                        {
                            missingTypes.Add(LanguageManager.Instance.GetTextValue(localizedKeyModel));
                            break;
                        }
                        case ResourceRequestType.audio:
                        {
                            missingTypes.Add(LanguageManager.Instance.GetTextValue(localizedKeyAudio));
                            break;
                        }
                        case ResourceRequestType.video:
                        {
                            missingTypes.Add(LanguageManager.Instance.GetTextValue(localizedKeyVideo));
                            break;
                        }
                    }

                    hasMissing = true;
                }
            }


            if (hasMissing)
            {
                // The <b> tags are TextMeshPro rich text. For example, with image and audio
                // missing, the text is the base text followed by the two localized names in bold,
                // separated by a comma.
                _messageText = LanguageManager.Instance.GetTextValue(localizedKeyBase) + "<b>" + string.Join(", ", missingTypes.ToArray()) + "</b>";

                ResourcesMissingMessage.text = _messageText;
                ShowText();
            }
            else
            {
                _messageText = "";
                ResourcesMissingMessage.text = _messageText;
                HideText();
            }
        }

        private void HideText()
        {
            ScrollViewRect.offsetMax = _topScrollViewRect;
            ResourcesMissingMessage.enabled = false;
        }

        private void ShowText()
        {
            ResourcesMissingMessage.enabled = true;
            // The top edge is lowered by the message height plus TopPaddingWithMessage. For
            // example, a top of -10 with a height of 20 gives -10 - 20 - 38 = -68. preferredHeight
            // is read after the text is set, so it matches the new message.
            ScrollViewRect.offsetMax = new Vector2(_topScrollViewRect.x,
                                                   _topScrollViewRect.y - ResourcesMissingMessage.preferredHeight - TopPaddingWithMessage);
        }

        /// <summary>
        /// This reassigns the stored message text and does not rebuild it from the localization
        /// keys.
        /// </summary>
        private void OnChangeLanguage(LanguageManager languageManager)
        {
            ResourcesMissingMessage.text = _messageText;
        }

        private void OnDestroy()
        {
            // Unsubscribes from the same manager instance that was subscribed in Awake.
            _languageManager.OnChangeLanguage -= OnChangeLanguage;
        }
    }
}
