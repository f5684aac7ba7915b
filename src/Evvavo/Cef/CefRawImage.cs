/*
 * Shows a native browser on a UI RawImage and forwards Unity input to it. Awake creates the
 * browser at the serialized URL and size, and when an auth panel is assigned it opens a panel for
 * each auth request. Each frame, Update copies the newest rendered frame into a BGRA texture.
 * Pointer handlers map the pointer into texture pixels for clicks, moves and the wheel, and OnGUI
 * turns key events into browser key events while the object is selected. OnDestroy disposes the
 * browser.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evvavo.Cef
{
    [RequireComponent(typeof(RawImage))]
    public class CefRawImage : MonoBehaviour, 
        IPointerMoveHandler, 
        IPointerDownHandler, 
        IPointerUpHandler,
        IScrollHandler, 
        ISelectHandler, 
        IDeselectHandler
    {
        /// <summary>
        /// Multiplies Unity's scroll delta before it is sent as the wheel delta.
        /// </summary>
        [SerializeField] private float _scrollSensitivity = 100;
        /// <summary>
        /// Requested render size. OnScroll maps wheel positions with it, while clicks and moves use
        /// the current texture size.
        /// </summary>
        [SerializeField] private int _width = 512; 
        [SerializeField] private int _height = 512;
        [SerializeField] private string _url;
        [SerializeField] private CefAuthPanel _authPanel;

        private RawImage _rawImage;
        private CefBrowser _browser;
        private Texture2D _texture;
        /// <summary>
        /// OnSelect sets this and OnDeselect clears it; OnGUI forwards keys only while it is true.
        /// </summary>
        private bool _isSelected = false;

        private void Awake()
        {
            _rawImage = GetComponent<RawImage>();
            _browser = new CefBrowser(_url);
            _browser.SetFocus(true);
            _browser.Client.RenderHandler.Resize(_width, _height);

            // Without a panel, no listener is added to AuthCredentialsRequested.
            if (_authPanel)
            {
                _browser.Client.RequestHandler.AuthCredentialsRequested += OnAuthRequested;
            }
        }

        private void OnAuthRequested(
            string url,
            bool isProxy,
            string host,
            int port,
            string realm,
            string scheme,
            CefAuthCallbackHandler callbackHandler)
        {
            // The panel is created as a sibling under this object's parent, and from then on it
            // answers the callback handler.
            var panel = Instantiate(_authPanel, transform.parent);
            panel.Initialize(url, callbackHandler);
        }

        public void Resize(int width, int height)
        {
            // The stored size feeds the scroll mapping. The texture follows once a frame of the
            // new size reaches Update.
            _width = width;
            _height = height;
            _browser.Client.RenderHandler.Resize(width, height);
        }

        public void OpenUrl(string url)
        {
            _browser.OpenUrl(url);
        }

        public string GetUrl()
        {
            return _browser.GetUrl();
        }
        
        public void Reload()
        {
            _browser.Reload();
        }

        private void Update()
        {
            // Returns unless a browser with a render handler exists and a new frame is waiting.
            // This also covers the time after OnDestroy has cleared _browser.
            if (_browser?.Client?.RenderHandler == null || !_browser.Client.RenderHandler.HasData())
            {
                return;
            }

            var pixelData = _browser.Client.RenderHandler.GetData();

            // The texture is rebuilt only when it is missing or its size differs from the frame.
            // The old texture is destroyed first, because Unity textures are freed by Destroy, not
            // by garbage collection.
            if (!_texture || _texture.width != pixelData.Width || _texture.height != pixelData.Height)
            {
                if (_texture)
                {
                    Destroy(_texture);
                }

                _texture = new Texture2D(pixelData.Width, pixelData.Height, TextureFormat.BGRA32, false);
            }

            // BGRA32 uses 4 bytes per pixel, so a 512 by 512 frame loads 512 * 512 * 4 = 1,048,576
            // bytes from the native buffer.
            _texture.LoadRawTextureData(pixelData.DataPtr, pixelData.Width * pixelData.Height * 4);
            _texture.Apply();
            _rawImage.texture = _texture;

            // The frame is released only after Apply, because the pixel pointer is read up to that
            // point.
            _browser.Client.RenderHandler.ReleaseData();
        }

        private void OnGUI()
        {
            if (!_isSelected)
            {
                return;
            }

            var currentEvent = new Event();
            while (Event.PopEvent(currentEvent))
            {
                // The first event that is neither a key press nor a key release ends OnGUI for
                // this call, and the events after it stay unread.
                if (currentEvent.type != EventType.KeyDown && currentEvent.type != EventType.KeyUp)
                {
                    return;
                }

                // PopEvent refills the same Event object each time, so each key event is copied
                // before it is handed on.
                SendKeyEvent(new Event(currentEvent));
            }
        }

        /// <summary>
        /// Sends a key as a press or a release according to the Unity event type. The given value
        /// serves as both the Windows and the native key code, and the current modifiers are added.
        /// </summary>
        private void SendSpecialKey(Event currentEvent, int key)
        {
            CefKeyEvent keyEvent = new CefKeyEvent
            {
                Type = currentEvent.type == EventType.KeyDown ? CefKeyEventType.KEYEVENT_KEYDOWN : CefKeyEventType.KEYEVENT_KEYUP,
                WindowsKeyCode = key,
                NativeKeyCode = key
            };

            keyEvent = SetKeyModifiers(currentEvent, keyEvent);
            
            _browser.SendKeyEvent(keyEvent);
        }

        private void SendCharKey(Event currentEvent)
        {
            // Only key presses are handled here, so the releases of these keys are not sent.
            if (currentEvent.type != EventType.KeyDown)
            {
                return;
            }

            // Unity's letter key codes are the lowercase ASCII values, and subtracting 32 gives
            // the uppercase value. KeyCode.A (97) is sent as WindowsKeyCode 65, while
            // NativeKeyCode stays 97.
            CefKeyEvent keyEvent = new CefKeyEvent
            {
                Type = CefKeyEventType.KEYEVENT_KEYDOWN,
                WindowsKeyCode = currentEvent.keyCode >= KeyCode.A && currentEvent.keyCode <= KeyCode.Z
                    ? (int) currentEvent.keyCode - 32
                    : (int) currentEvent.keyCode,
                NativeKeyCode = (int) currentEvent.keyCode,
            };
            keyEvent = SetKeyModifiers(currentEvent, keyEvent);
            _browser.SendKeyEvent(keyEvent);

            // A char event follows the key-down and carries the typed character, so Shift+A sends
            // the character 'A' and a plain A sends 'a'.
            keyEvent = new CefKeyEvent
            {
                Type = CefKeyEventType.KEYEVENT_CHAR,
                WindowsKeyCode = currentEvent.character,
                NativeKeyCode = currentEvent.character,
                Character = currentEvent.character
            };

            keyEvent = SetKeyModifiers(currentEvent, keyEvent);

            _browser.SendKeyEvent(keyEvent);
        }

        /// <summary>
        /// Adds the Shift, Control and Alt bits to the event's existing Modifiers without clearing
        /// any, so Shift with Control gives 6. The event is returned and callers reassign it.
        /// </summary>
        private static CefKeyEvent SetKeyModifiers(Event currentEvent, CefKeyEvent keyEvent)
        {
            if ((currentEvent.modifiers & EventModifiers.Shift) != 0)
            {
                keyEvent.Modifiers = keyEvent.Modifiers | (uint)CefEventFlags.EVENTFLAG_SHIFT_DOWN;
            }

            if ((currentEvent.modifiers & EventModifiers.Control) != 0)
            {
                keyEvent.Modifiers = keyEvent.Modifiers | (uint)CefEventFlags.EVENTFLAG_CONTROL_DOWN;
            }

            if ((currentEvent.modifiers & EventModifiers.Alt) != 0)
            {
                keyEvent.Modifiers = keyEvent.Modifiers | (uint)CefEventFlags.EVENTFLAG_ALT_DOWN;
            }

            return keyEvent;
        }

        private void SendKeyEvent(Event currentEvent)
        {
            // The listed navigation and editing keys go to SendSpecialKey with a fixed key value,
            // on both press and release. Every other key goes to SendCharKey.
            switch (currentEvent.keyCode)
            {
                case KeyCode.Backspace:
                    SendSpecialKey(currentEvent, 8);
                    break;
                case KeyCode.Delete:
                    SendSpecialKey(currentEvent, 46);
                    break;
                case KeyCode.UpArrow:
                    SendSpecialKey(currentEvent, 38);
                    break;
                case KeyCode.DownArrow:
                    SendSpecialKey(currentEvent, 40);
                    break;
                case KeyCode.LeftArrow:
                    SendSpecialKey(currentEvent, 37);
                    break;
                case KeyCode.RightArrow:
                    SendSpecialKey(currentEvent, 39);
                    break;
                case KeyCode.PageDown:
                    SendSpecialKey(currentEvent, 34);
                    break;
                case KeyCode.PageUp:
                    SendSpecialKey(currentEvent, 33);
                    break;
                case KeyCode.Home:
                    SendSpecialKey(currentEvent, 36);
                    break;
                case KeyCode.End:
                    SendSpecialKey(currentEvent, 35);
                    break;
                case KeyCode.Return:
                    SendSpecialKey(currentEvent, 13);
                    // Enter's character follows its key-down: it submits a form and breaks a line.
                    if (currentEvent.type == EventType.KeyDown)
                    {
                        _browser.SendKeyEvent(SetKeyModifiers(currentEvent, new CefKeyEvent { Type = CefKeyEventType.KEYEVENT_CHAR, WindowsKeyCode = 13, NativeKeyCode = 13, Character = 13 }));
                    }
                    break;
                case KeyCode.Tab:
                    SendSpecialKey(currentEvent, 9);
                    break;
                default:
                    SendCharKey(currentEvent);
                    break;
            }
        }

        /// <summary>
        /// Handle mouse move events.
        /// </summary>
        public void OnPointerMove(PointerEventData eventData)
        {
            if (!_texture)
            {
                return;
            }

            _browser.SendMouseMoveEvent(GetCefMouseEvent(eventData), false);
        }

        /// <summary>
        /// Handle pointer down events.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            // Selection happens before the texture check, so a click gives this object keyboard
            // focus even before the first frame arrives.
            EventSystem.current.SetSelectedGameObject(gameObject);
            if (!_texture)
            {
                return;
            }

            CefMouseButtonType mouseButtonType;            
            // Only Right and Middle are named; the default branch covers Left.
            switch (eventData.button)
            {
                case PointerEventData.InputButton.Right:
                    mouseButtonType = CefMouseButtonType.MBT_RIGHT;
                    break;
                case PointerEventData.InputButton.Middle:
                    mouseButtonType = CefMouseButtonType.MBT_MIDDLE;
                    break;
                default:
                    mouseButtonType = CefMouseButtonType.MBT_LEFT;
                    break;
            }

            _browser.SendMouseClickEvent(GetCefMouseEvent(eventData), mouseButtonType, false, eventData.clickCount);
        }

        /// <summary>
        /// Handle pointer up events.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            if (!_texture)
            {
                return;
            }

            CefMouseButtonType mouseButtonType;
            
            switch (eventData.button)
            {
                case PointerEventData.InputButton.Right:
                    mouseButtonType = CefMouseButtonType.MBT_RIGHT;
                    break;
                case PointerEventData.InputButton.Middle:
                    mouseButtonType = CefMouseButtonType.MBT_MIDDLE;
                    break;
                default:
                    mouseButtonType = CefMouseButtonType.MBT_LEFT;
                    break;
            }

            // Uses the same button mapping as OnPointerDown, sent with mouseUp true as the
            // release.
            _browser.SendMouseClickEvent(GetCefMouseEvent(eventData), mouseButtonType, true, eventData.clickCount);
        }

        public void OnScroll(PointerEventData eventData)
        {
            if (!_texture)
            {
                return;
            }

            // A point that cannot be mapped into the rect drops the wheel event.
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_rawImage.rectTransform, eventData.position,
                    eventData.pressEventCamera, out var pos))
            {
                return;
            }

            var normalizedPos = Rect.PointToNormalized(_rawImage.rectTransform.rect, pos);

            // Scroll positions are scaled by the requested size, not the texture size, and carry
            // no modifiers. At the rect's centre with a 512 by 512 size, that gives (256, 256).
            CefMouseEvent mouseEvent = new CefMouseEvent
            {
                X = (int) (normalizedPos.x * _width),
                Y = (int) (normalizedPos.y * _height)
            };

            // With sensitivity 100, a delta of (0, -1) sends 0 and -100. The int cast truncates
            // fractions toward zero.
            var scrollDelta = eventData.scrollDelta * _scrollSensitivity;
            
            _browser.SendMouseWheelEvent(mouseEvent, (int) scrollDelta.x, (int) scrollDelta.y);
        }

        /// <summary>
        /// Maps the pointer to texture pixels: the screen point becomes a point local to the rect,
        /// then a 0 to 1 position, then pixels. For a 1024 by 768 texture, the normalized point
        /// (0.5, 0.25) gives X 512 and Y 192, and normalized y counts up from the rect's bottom
        /// edge. When there is no texture or the point cannot be mapped, an empty event is
        /// returned.
        /// </summary>
        private CefMouseEvent GetCefMouseEvent(PointerEventData eventData)
        {
            if (!_texture)
            {
                return new CefMouseEvent();
            }

            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_rawImage.rectTransform, eventData.position,
                    eventData.pressEventCamera, out var pos))
            {
                return new CefMouseEvent();
            }

            var normalizedPos = Rect.PointToNormalized(_rawImage.rectTransform.rect, pos);

            return new CefMouseEvent
            {
                X = (int) (normalizedPos.x * _texture.width),
                Y = (int) (normalizedPos.y * _texture.height),
                Modifiers = (uint) GetCefModifiers(eventData)
            };
        }

        /// <summary>
        /// Keyboard modifiers come from Input's current key state, not from the pointer event, and
        /// the button that raised the event adds its mouse flag. A left click with Shift held gives
        /// 2 | 16 = 18.
        /// </summary>
        private CefEventFlags GetCefModifiers(PointerEventData eventData)
        {
            CefEventFlags flags = CefEventFlags.EVENTFLAG_NONE;

            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                flags |= CefEventFlags.EVENTFLAG_CONTROL_DOWN;
            }

            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                flags |= CefEventFlags.EVENTFLAG_SHIFT_DOWN;
            }

            if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
            {
                flags |= CefEventFlags.EVENTFLAG_ALT_DOWN;
            }

            switch (eventData.button)
            {
                case PointerEventData.InputButton.Left:
                    flags |= CefEventFlags.EVENTFLAG_LEFT_MOUSE_BUTTON;
                    break;
                case PointerEventData.InputButton.Right:
                    flags |= CefEventFlags.EVENTFLAG_RIGHT_MOUSE_BUTTON;
                    break;
                case PointerEventData.InputButton.Middle:
                    flags |= CefEventFlags.EVENTFLAG_MIDDLE_MOUSE_BUTTON;
                    break;
            }

            return flags;
        }

        private void OnDestroy()
        {
            // After disposal _browser is null, so later Update calls return at their first check.
            _browser.Dispose();
            _browser = null;
            
            System.GC.Collect();
        }

        public void OnSelect(BaseEventData eventData)
        {
            _isSelected = true;
        }

        public void OnDeselect(BaseEventData eventData)
        {
            _isSelected = false;
        }
    }
}
