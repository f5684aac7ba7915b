/*
 * Drives a loading screen: each time it is enabled it shows the default logos and status texts,
 * then swaps in a custom logo and sets text visibility when the load system provides screen info,
 * and it copies load progress feedback into every text field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Core;

namespace Evvavo.Client
{
    public class LoadingScene : MonoBehaviour
    {
        [SerializeField]
        private List<Text> _textFields = null;
        [SerializeField]
        private List<Image> _customImages = null;

        [SerializeField] private List<Image> _evvavoLogos = null;

        private Sprite _customLogo = null;

        /// <summary>
        /// Subscribed in Awake and removed only in OnDestroy, so text updates keep arriving while
        /// the object is disabled.
        /// </summary>
        private void Awake() => ProjectLoadSystem.ProgressChanged += OnProgressChanged;

        private void OnEnable()
        {
            // Reset to the default layout first, so a custom logo from an earlier enable does not
            // linger when the info is null or has no logo.
            _evvavoLogos.ForEach(a => a.gameObject.SetActive(true));
            _textFields.ForEach(a => a.gameObject.SetActive(true));
            _customImages.ForEach(a => a.gameObject.SetActive(false));

            if (ProjectLoadSystem.LoadingScreenInfo == null)
                return;

            if (ProjectLoadSystem.LoadingScreenInfo.CustomLogo)
            {
                Texture2D customLogoTexture = ProjectLoadSystem.LoadingScreenInfo.CustomLogo;

                // The sprite covers the whole texture with a centred pivot; it is destroyed in
                // OnDisable, so a fresh one is built on every enable.
                _customLogo = Sprite.Create(customLogoTexture,
                    new Rect(Vector2.zero, new Vector2(customLogoTexture.width, customLogoTexture.height)),
                    Vector2.one / 2);

                _customImages.ForEach(a =>
                {
                    a.preserveAspect = true;
                    a.sprite = _customLogo;
                });

                _evvavoLogos.ForEach(a => a.gameObject.SetActive(false));
                _customImages.ForEach(a => a.gameObject.SetActive(true));
            }

            _textFields.ForEach(a => a.gameObject.SetActive(ProjectLoadSystem.LoadingScreenInfo.IsStatusVisible));
        }

        private void OnDisable()
        {
            if (_customLogo)
                Destroy(_customLogo);
            
            _customLogo = null;
        }

        private void OnProgressChanged(float percent, string feedBack) 
            => _textFields.ForEach(a => a.text = feedBack);

        private void OnDestroy() => ProjectLoadSystem.ProgressChanged -= OnProgressChanged;
    }
}
