/*
 * Drives a video scrub bar. Each frame, Update copies the video's playback position into the
 * slider and writes a current/total time label. A pointer click seeks the video to the clicked
 * spot. OnPointerClick raycasts from the mouse on desktop, or from a hand pointer in VR, and only
 * a hit on this object's own collider counts. The hit's local x becomes a 0..1 fraction, which
 * SetPercentage writes to the slider and turns into a seek time before raising Clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Public;
using Evvavo.PlatformAdapter;
using TMPro;

namespace Evvavo.Video
{
    public class EvvavoVideoTimeline : MonoBehaviour, IPointerClickAware, IEvvavoInputAware
    {
        /// <summary>
        /// Shared hit buffer for both raycast checks, so casts don't allocate; hits beyond 16 per
        /// cast are not stored.
        /// </summary>
        private readonly RaycastHit[] _raycastResults = new RaycastHit[16];

        [SerializeField] private Slider _slider;
        [SerializeField] private TextMeshProUGUI _timeLabel;
        [SerializeField] public EvvavoVideoBase EvvavoVideoBase;
        private RectTransform _rect;
        /// <summary>
        /// Hand pointer origins are found lazily on a VR click and cached; while one is still null,
        /// the lookup is retried on later clicks.
        /// </summary>
        private Transform _leftHandPointer;
        private Transform _rightHandPointer;

        public UnityEngine.Events.UnityEvent Clicked;

        void Awake()
        {
            _rect = GetComponent<RectTransform>();
            // Put on the UI layer because both raycast checks mask to that layer only.
            gameObject.layer = LayerMask.NameToLayer("UI");
        }

        public void OnPointerClick()
        {
            var hitFound = false;
            float percentage = 0;

            if (ProjectData.PlatformMode == PlatformMode.Desktop)
            {
                var ray = CameraManager.CurrentCamera.ScreenPointToRay(Input.mousePosition);
                hitFound = CheckCollisionWithPointerDesktop(ray, out percentage);
                
                if (hitFound)
                {
                    SetPercentage(percentage); 
                }
            }
            else
            {
                //Check right hand
                if (_rightHandPointer == null && TryGetVRPointer(false, out var rightHandPointer))
                {
                    _rightHandPointer = rightHandPointer._pointerOrigin.transform;
                }

                if (_leftHandPointer == null && TryGetVRPointer(true, out var leftHandPointer))
                {
                    _leftHandPointer = leftHandPointer._pointerOrigin.transform;
                }

                // The right hand is preferred: the left hand is only cast when the right misses,
                // so percentage keeps the right hand's value when it hits.
                var foundRight = _rightHandPointer != null && CheckCollisionWithPointerVR(_rightHandPointer, out percentage);
                var foundLeft = !foundRight && _leftHandPointer != null && CheckCollisionWithPointerVR(_leftHandPointer, out percentage);

                hitFound = foundRight || foundLeft;

                if (hitFound)
                {
                    SetPercentage(percentage); 
                }
            }

            if(!hitFound)
            {
                // Logged whenever no ray hit this timeline, on desktop as well as in VR.
                Debug.LogError("Hand pointer not found");
            }
        }
        
        private void SetPercentage(float percentage)
        {
            _slider.value = percentage;

            // Maps the fraction to seconds, e.g. 0.25 of a 200-second video seeks to 50.
            float timecodePlace = (float)EvvavoVideoBase.Length * percentage;
            EvvavoVideoBase.SeekTime = timecodePlace;
            
            Clicked?.Invoke();
        }

        private void Update()
        {
            float sliderValue = 0;

            // The slider falls back to 0 while no media is open or the length is not positive,
            // which also avoids dividing by zero.
            if (EvvavoVideoBase.MediaOpened)
            {
                float currentTimeF = (float)EvvavoVideoBase.CurrentTime;
                float maxTimeF = (float)EvvavoVideoBase.Length;

                if (maxTimeF > 0)
                {
                    sliderValue = currentTimeF / maxTimeF;
                }
            }

            _slider.value = sliderValue;
            
            // Hours are shown only for videos of at least 3600 seconds; e.g. 125 s into a
            // 600-second video reads 02:05/10:00.
            var isLongerThanHour = EvvavoVideoBase.Length >= 3600d;
            var currentTime = TimeSpan.FromSeconds(EvvavoVideoBase.CurrentTime);
            var fullDuration = TimeSpan.FromSeconds(EvvavoVideoBase.Length);
            
            if (isLongerThanHour)
            {
                _timeLabel.text = $"{currentTime:hh\\:mm\\:ss}/{fullDuration:hh\\:mm\\:ss}";    
            }
            else
            {
                _timeLabel.text = $"{currentTime:mm\\:ss}/{fullDuration:mm\\:ss}";
            }
        }

        private bool CheckCollisionWithPointerVR(Transform hand, out float percentage)
        {
            var ray = new Ray(hand.position, hand.forward);
            
            var hitFound = Physics.RaycastNonAlloc(ray, _raycastResults, 100f, 1 << LayerMask.NameToLayer("UI"));
            
            for (var i = 0; i < hitFound; i++)
            {
                if (_raycastResults[i].collider.gameObject != gameObject)
                {
                    continue;
                }

                // Moves the world hit point into this object's local space so x runs along the
                // bar.
                var localPointerPosition = transform.worldToLocalMatrix.MultiplyPoint(_raycastResults[i].point);
                var width = _rect.rect.width;

                // Maps local x from -width/2..+width/2 onto 0..1, which assumes the rect is
                // centered on the transform; e.g. width 200 and x = -50 give (100 - 50) / 200 =
                // 0.25.
                percentage = (width / 2 + localPointerPosition.x) / width;

                return true;
            }

            percentage = 0;
            return false;
        }
        
        private bool CheckCollisionWithPointerDesktop(Ray ray, out float percentage)
        {
            // Same masked cast and mapping as the VR check, but along the camera ray through the
            // mouse position.
            var hitFound = Physics.RaycastNonAlloc(ray, _raycastResults, 100f, 1 << LayerMask.NameToLayer("UI"));
            for (var i = 0; i < hitFound; i++)
            {
                if (_raycastResults[i].collider.gameObject != gameObject)
                {
                    continue;
                }

                var localPointerPosition = transform.worldToLocalMatrix.MultiplyPoint(_raycastResults[i].point);
                var width = _rect.rect.width;

                percentage = (width / 2 + localPointerPosition.x) / width;

                return true;
            }

            percentage = 0;
            return false;
        }
        
        private bool TryGetVRPointer(bool leftHand, out UiPointer pointerComponent)
        {
            PlayerController.PlayerNodes.ControllerNode controllerNode = null;
            UiPointer pointerNode = null;

            // The null-conditional chain yields null when the input adapter, player controller or
            // nodes are missing, leaving pointerComponent null.
            controllerNode = leftHand ? InputAdapter.Instance?.PlayerController?.Nodes?.LeftHand : InputAdapter.Instance?.PlayerController?.Nodes?.RightHand;
            
            if (controllerNode != null)
            {
                // Looks for the pointer on the node's GameObject, then on the controller's own
                // GameObject, then among the node's children, keeping the first one found.
                var componentInParent = controllerNode.GameObject.GetComponent<UiPointer>();
                var pointerInController = componentInParent ? componentInParent : controllerNode.Controller.Controller.gameObject.GetComponent<UiPointer>();
                var pointerInNode = pointerInController ? pointerInController : controllerNode.GameObject.GetComponentInChildren<UiPointer>();
                pointerNode = pointerInNode ? pointerInNode : controllerNode.GameObject.GetComponentInChildren<UiPointer>();
            }
            
            pointerComponent = pointerNode;
            // Reports whether a pointer was found through the pointer's conversion to bool.
            return pointerComponent;
        }
    }
}
