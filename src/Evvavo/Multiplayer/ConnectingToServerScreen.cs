/*
 * Runs a connection wait each time the screen is enabled. It shows a connecting message and polls
 * for up to five seconds for the network client to connect. It then switches to a project-loading
 * message, shows an error with a back button, or reports a cancellation. Cancel only sets a flag
 * that the polling loop reads on its next frame, and disabling the object stops the wait.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.Events;

namespace Evvavo.Multiplayer
{
    public class ConnectingToServerScreen : MonoBehaviour
    {
        private const float WaitForConnectionTime = 5;
        
        [SerializeField] private GameObject _connectionText;
        [SerializeField] private GameObject _errorText;
        [SerializeField] private GameObject _backButton;
        [SerializeField] private GameObject _cancelButton;
        
        public UnityEvent OnConnectionError;
        public UnityEvent OnConnectionCanceled;

        public bool IsConnectingToHost { get; private set; } = false;
        
        private bool _isCanceled = false;

        private void OnEnable()
        {
            StartCoroutine(WaitForConnection());
        }

        private IEnumerator WaitForConnection()
        {
            // Flags and widgets are reset here rather than once, because the coroutine restarts on
            // every enable.
            _isCanceled = false;
            IsConnectingToHost = true;
            _cancelButton.SetActive(true);                        
            _connectionText.SetActive(true);            
            _errorText.SetActive(false);
            _backButton.SetActive(false);
            _connectionText.GetComponent<TMP_Text>().text = "MULTIPLAYER_CONNECTINGTOHOST".Localize();

            float currentTime = 0;
            // Time is the sum of frame deltas, so the limit is about five seconds of frame time
            // unless a connection or cancel ends it sooner.
            while (currentTime < WaitForConnectionTime && NetworkManager.Singleton.IsConnectedClient == false && _isCanceled == false)
            {
                currentTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            
            IsConnectingToHost = false;

            if (NetworkManager.Singleton.IsConnectedClient && _isCanceled == false)
            {
                _cancelButton.SetActive(false);                
                _connectionText.GetComponent<TMP_Text>().text = "MULTIPLAYER_PROJECTLOADING".Localize();
                yield break;
            }
            else if(_isCanceled == false)
            {
                _connectionText.SetActive(false);
                _errorText.SetActive(true);
                _backButton.SetActive(true);
                OnConnectionError?.Invoke();
            }
            else
            {
                OnConnectionCanceled?.Invoke();
            }

            // Reached only after an error or a cancel; a successful connection returns above and
            // leaves the network running.
            NetworkManager.Singleton.Shutdown();
        }

        public void Cancel()
        {
            _isCanceled = true;
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
