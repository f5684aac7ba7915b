/*
 * One entry in the resource window's list. Init fills the label and icon from a ResourceDto and
 * remembers the window. Both toggling on and clicking report this button to that window, and a
 * click also closes it. Pictures and models get a downloaded preview sprite; text, audio and video
 * get fixed icons. Until an icon or preview is assigned, the image stays transparent.
 */
using System.Collections;
using Evvavo.Core;
using Evvavo.Data.ServerData;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Evvavo.DesktopEditor.UI
{
    public class ResourceToggleButton : MonoBehaviour, IPointerDownHandler
    {
        public TextMeshProUGUI Text;
        public Image Image;
        public Toggle Toggle;
        public string ResourceGuid;

        [SerializeField]
        private Sprite TextIcon;

        [SerializeField]
        private Sprite AudioIcon;

        [SerializeField]
        private Sprite VideoIcon;
        
        private ResourceWindow _resourceWindow;
        private Texture2D _texture2D;

        private const float PixelsPerUnit = 100f;

        private void Awake()
        {
            Toggle.onValueChanged.AddListener(OnToggle);
        }

        public void Init(ResourceWindow res, ResourceDto resourceDto)
        {
            _resourceWindow = res;
            ResourceGuid = resourceDto.Guid;
            Text.text = resourceDto.GetLocalizedName();
            gameObject.SetActive(true);
            Image.color = Color.clear;

            // Preview loading needs a coroutine, which only an active object can start, so an
            // inactive picture or model falls through to the icon checks below.
            if (resourceDto.IsPicture() || resourceDto.IsModel())
            {
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(LoadWaitForImage(resourceDto));
                    return;
                }
            }

            if (resourceDto.IsText())
            {
                Image.sprite = TextIcon;
                Image.color = Color.white;
            }
            else if (resourceDto.IsAudio())
            {
                Image.sprite = AudioIcon;
                Image.color = Color.white;
            }
            else if (resourceDto.IsVideo())
            {
                Image.sprite = VideoIcon;
                Image.color = Color.white;
            }
        }

        private IEnumerator LoadWaitForImage(ResourceDto resourceDto)
        {
            RequestTexture(resourceDto);

            // Polls each frame until the request callback assigns the texture, and keeps waiting
            // while none arrives.
            while (!_texture2D)
            {
                yield return null;
            }

            // The rect covers the whole texture, for example 0,0 to 256,256 for a 256 by 256
            // preview, with a bottom-left pivot at 100 pixels per unit.
            var sprite = Sprite.Create(_texture2D, new Rect(0, 0, _texture2D.width, _texture2D.height), Vector2.zero, PixelsPerUnit);
            Image.sprite = sprite;
            Image.color = Color.white;
        }

        private void RequestTexture(ResourceDto resource)
        {
            // The preview path is appended directly to ApiHost, with no separator added.
            AsyncRunner.Execute(new RequestTexture($"{Settings.Instance.ApiHost}{resource.Preview}", "GET"), (arg) => { _texture2D = arg; });
        }

        private void OnToggle(bool state)
        {
            if (_resourceWindow && state && enabled)
            {
                _resourceWindow.OnToggle(this);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Any click selects this resource and then closes the window; like OnToggle, it does
            // nothing while the component is disabled.
            if (eventData.clickCount >= 1 && _resourceWindow && enabled)
            {
                _resourceWindow.OnToggle(this);
                _resourceWindow.HideWindow();
            }
        }
    }
}
