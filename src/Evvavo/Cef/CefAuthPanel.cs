/*
 * UI panel that asks for credentials for one auth request. Initialize must hand it the callback
 * handler before any button is clicked. Either button answers the handler and destroys the panel,
 * and OnDestroy removes the listeners that Awake added.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Cef
{
    public class CefAuthPanel : MonoBehaviour
    {
        [SerializeField] private Text _urlField;
        [SerializeField] private InputField _usernameField;
        [SerializeField] private InputField _passwordField;
        [SerializeField] private Button _cancelButton;
        [SerializeField] private Button _continueButton;

        private CefAuthCallbackHandler _handler;

        private void Awake()
        {
            _continueButton.onClick.AddListener(OnOkClick);
            _cancelButton.onClick.AddListener(OnCancelClick);
        }

        public void Initialize(string url, CefAuthCallbackHandler handler)
        {
            _handler = handler;
            _urlField.text = url;
        }

        private void OnCancelClick()
        {
            _handler.Cancel();
            // Destroying the panel right after answering keeps a second click from reaching a
            // handler that has already been answered.
            Destroy(gameObject);
        }

        private void OnOkClick()
        {
            _handler.Continue(_usernameField.text, _passwordField.text);
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            _continueButton.onClick.RemoveListener(OnOkClick);
            _cancelButton.onClick.RemoveListener(OnCancelClick);
        }
    }
}
