/*
 * Fills a popup from a DesktopPopupModel and destroys the popup when one of its buttons is
 * pressed. ShowPopup stores the model and an optional close callback, then UpdateInterface shows
 * or hides the title, description, cancel button and second button, writes their texts and
 * localization keys, and adds listeners. Each listener runs the model's action and then HidePopup,
 * which removes the listeners, runs the callback and destroys the object. On the following Update,
 * all button labels are capped to the smallest of their current font sizes.
 */
using System;
using System.Linq;
using SmartLocalization.Editor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Desktop
{
    public class DesktopPopup : MonoBehaviour
    {
        public DesktopPopupModel PopupModel;

        public TMP_Text Title;
        public TMP_Text Description;

        public Button OkButton;
        public TMP_Text OkButtonText;

        public Button SecondButton;
        public TMP_Text SecondButtonText;

        public Button CancelButton;
        public TMP_Text CancelButtonText;

        /// <summary>
        /// Optional callback passed to ShowPopup, invoked once from HidePopup just before the popup
        /// object is destroyed.
        /// </summary>
        private Action CloseAction;
        
        /// <summary>
        /// Set at the end of UpdateInterface and consumed by the next Update, so the font sizes are
        /// compared in a later frame than the one in which the texts were assigned.
        /// </summary>
        private bool _forceSizeUpdate;

        /// <summary>
        /// Replaces any previously stored model and callback, then rebuilds the interface from the
        /// new model.
        /// </summary>
        public void ShowPopup(DesktopPopupModel model, Action onClose = null)
        {
            PopupModel = model;
            CloseAction = onClose;
            UpdateInterface();
        }

        public void HidePopup()
        {
            // Unity's overloaded bool check skips buttons that were never assigned in the
            // Inspector or have already been destroyed.
            if (OkButton)
            {
                OkButton.onClick.RemoveAllListeners();
            }

            if (CancelButton)
            {
                CancelButton.onClick.RemoveAllListeners();
            }

            if (SecondButton)
            {
                SecondButton.onClick.RemoveAllListeners();
            }

            // The callback runs before Destroy, and Destroy only takes effect at the end of the
            // frame, so the callback can still reach this popup.
            CloseAction?.Invoke();
            
            Destroy(gameObject);
        }

        private void UpdateInterface()
        {
            // Only null hides the title; an empty string still shows it. The same text is also
            // written as the localized key, so when a LocalizedTextMeshPro is attached, the
            // model's title acts as a key and may be replaced by its translation.
            if (PopupModel.Title != null)
            {
                Title.gameObject.SetActive(true);
                Title.text = PopupModel.Title;
                LocalizedTextMeshPro localizedTextMeshPro = Title.GetComponent<LocalizedTextMeshPro>();

                if (localizedTextMeshPro)
                {
                    localizedTextMeshPro.localizedKey = PopupModel.Title;
                }
            }
            else
            {
                Title.gameObject.SetActive(false);
            }

            if (PopupModel.Description != null)
            {
                Description.gameObject.SetActive(true);
                Description.text = PopupModel.Description;
                LocalizedTextMeshPro localizedTextMeshPro = Description.GetComponent<LocalizedTextMeshPro>();

                if (localizedTextMeshPro)
                {
                    localizedTextMeshPro.localizedKey = PopupModel.Description;
                }
            }
            else
            {
                Description.gameObject.SetActive(false);
            }

            if (OkButton && OkButtonText)
            {
                // Resetting the cap to 30 lets auto-sizing start again from the full size before
                // Update lowers it to the common minimum.
                OkButtonText.fontSizeMax = 30;
                OkButtonText.text = PopupModel.OkButtonTitle;
                LocalizedTextMeshPro localizedOkButtonText = OkButtonText.GetComponent<LocalizedTextMeshPro>();

                if (localizedOkButtonText)
                {
                    localizedOkButtonText.localizedKey = PopupModel.OkButtonTitle;
                }

                // The OK button has no title check: whenever the button and its label are
                // assigned, it is labelled and wired. Its listener runs the model's action first
                // and then closes the popup.
                OkButton.onClick.AddListener(() =>
                {
                    PopupModel.OkButtonAction?.Invoke();
                    HidePopup();
                });
            }

            if (CancelButton && CancelButtonText)
            {
                CancelButtonText.fontSizeMax = 30;
                
                // A null cancel title hides the cancel button, and no listener is added to it.
                if (PopupModel.CancelButtonTitle != null)
                {
                    CancelButton.gameObject.SetActive(true);
                    CancelButtonText.text = PopupModel.CancelButtonTitle;
                    LocalizedTextMeshPro localizedCancelButtonText = CancelButtonText.GetComponent<LocalizedTextMeshPro>();

                    if (localizedCancelButtonText)
                    {
                        localizedCancelButtonText.localizedKey = PopupModel.CancelButtonTitle;
                    }

                    CancelButton.onClick.AddListener(() =>
                    {
                        PopupModel.CancelButtonAction?.Invoke();
                        HidePopup();
                    });
                }
                else
                {
                    CancelButton.gameObject.SetActive(false);
                }
            }

            if (SecondButton && SecondButtonText)
            {
                SecondButtonText.fontSizeMax = 30;
                
                // The second button follows the same rule as cancel: a null title hides it, and no
                // listener is added.
                if (PopupModel.SecondButtonTitle != null)
                {
                    SecondButton.gameObject.SetActive(true);
                    SecondButtonText.text = PopupModel.SecondButtonTitle;
                    LocalizedTextMeshPro localizedSecondButtonText = SecondButtonText.GetComponent<LocalizedTextMeshPro>();

                    if (localizedSecondButtonText)
                    {
                        localizedSecondButtonText.localizedKey = PopupModel.SecondButtonTitle;
                    }

                    SecondButton.onClick.AddListener(() =>
                    {
                        PopupModel.SecondButtonAction?.Invoke();
                        HidePopup();
                    });
                }
                else
                {
                    SecondButton.gameObject.SetActive(false);
                }
            }
            
            _forceSizeUpdate = true;
        }

        private void Update()
        {
            if (_forceSizeUpdate)
            {
                var sizes = new System.Collections.Generic.List<float>();

                if (OkButtonText)
                {
                    sizes.Add(OkButtonText.fontSize);
                }
                
                if (SecondButtonText)
                {
                    sizes.Add(SecondButtonText.fontSize);
                }
                
                if (CancelButtonText)
                {
                    sizes.Add(CancelButtonText.fontSize);
                }

                // Example: with label sizes 30, 24 and 27, the minimum is 24, and all three caps
                // become 24 so the labels render at the same size. Labels of hidden buttons are
                // included, because only the presence of each text component is checked. If none
                // of the three labels is assigned, the list is empty and Min throws
                // InvalidOperationException.
                var fontSize = sizes.Min();

                if (OkButtonText)
                {
                    OkButtonText.fontSizeMax = fontSize;
                }
                
                if (SecondButtonText)
                {
                    SecondButtonText.fontSizeMax = fontSize;
                }
                
                if (CancelButtonText)
                {
                    CancelButtonText.fontSizeMax = fontSize;
                }

                // Cleared so the equalisation runs only once per UpdateInterface call.
                _forceSizeUpdate = false;
            }
        }
    }
}
