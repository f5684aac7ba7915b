using System;
using Evvavo.Public;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// The platform's pointer. Each frame it casts a ray from _pointerOrigin along its forward axis (a hand's
    /// pointer) or, without an origin, from the current camera through the mouse. The object it comes onto or
    /// leaves is told In or Out; a press (Pressed for a hand, the left mouse button otherwise) tells the object
    /// under it Down, the release tells that object Up, and Click when the pointer is still on it.
    /// </summary>
    public class UiPointer : MonoBehaviour
    {
        public Transform _pointerOrigin;

        /// <summary>
        /// The hand's trigger, set by its input.
        /// </summary>
        public bool Pressed { get; set; }

        [SerializeField] private float _distance = 100f;

        private GameObject _hovered;
        private GameObject _pressedOn;
        private bool _wasPressed;

        private void Update()
        {
            Camera camera = CameraManager.CurrentCamera;
            if (!_pointerOrigin && !camera)
            {
                return;
            }

            Ray ray = _pointerOrigin ? new Ray(_pointerOrigin.position, _pointerOrigin.forward) : camera.ScreenPointToRay(Input.mousePosition);
            GameObject target = Physics.Raycast(ray, out RaycastHit hit, _distance) ? hit.collider.gameObject : null;
            bool pressed = _pointerOrigin ? Pressed : Input.GetMouseButton(0);
            var context = new PointerInteractionContext { Pointer = gameObject };

            if (target != _hovered)
            {
                Tell<IPointerOutAware>(_hovered, x => x.OnPointerOut());
                Tell<IPointerOutInteractionAware>(_hovered, x => x.OnPointerOut(context));
                _hovered = target;
                Tell<IPointerInAware>(target, x => x.OnPointerIn());
                Tell<IPointerInInteractionAware>(target, x => x.OnPointerIn(context));
            }

            if (pressed && !_wasPressed)
            {
                _pressedOn = target;
                Tell<IPointerDownInteractionAware>(target, x => x.OnPointerDown(context));
            }
            else if (!pressed && _wasPressed)
            {
                Tell<IPointerUpInteractionAware>(_pressedOn, x => x.OnPointerUp(context));
                if (_pressedOn && _pressedOn == target)
                {
                    Tell<IPointerClickAware>(target, x => x.OnPointerClick());
                    Tell<IPointerClickInteractionAware>(target, x => x.OnPointerClick(context));
                }

                _pressedOn = null;
            }

            _wasPressed = pressed;
        }

        private static void Tell<T>(GameObject target, Action<T> call)
        {
            if (!target)
            {
                return;
            }

            foreach (T aware in target.GetComponents<T>())
            {
                call(aware);
            }
        }
    }
}
