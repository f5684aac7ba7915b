/*
 * A persistent loading overlay driven by ProjectLoadSystem events. When loading starts, it resets
 * progress and shows either a supplied logo texture or the default logo. Progress events update
 * the bar, the percentage and the status text, and completion hides the whole object. Callers can
 * also show a simplified logo-only view outside a load. The first instance becomes Instance, and
 * later ones destroy themselves before subscribing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Core;
using Evvavo.UI;

namespace Evvavo
{
    public class LoadingScreen : MonoBehaviour
    {
        [SerializeField] private GameObject _loadingScreenPanel;
        [SerializeField] private LauncherErrorManager _launcherErrorManager;
        [SerializeField] private Slider _progressBar;
        [SerializeField] private TMP_Text _progressLabel;
        [SerializeField] private GameObject _configListPanel;
        [SerializeField] private Image _evvavoLogo;
        [SerializeField] private Image _customLogo;
        [SerializeField] private TMP_Text _progressStatusLabel;

        public float Progress => _progressBar.value;
        /// <summary>
        /// Rounds, so 0.456 gives 46 and "46%", while the label set in OnProgressChanged truncates
        /// the same value to "45%".
        /// </summary>
        public int ProgressInt => Mathf.RoundToInt(Progress * 100);
        public string ProgressText => $"{ProgressInt}%";
        public static LoadingScreen Instance;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                Destroy(gameObject);

                return;
            }
            
            _progressBar.value = 0;
            DontDestroyOnLoad(this);
            // Before any load the custom logo is shown and the status is hidden; OnLoadingStarted
            // then picks the real state.
            PrepareLogo();
            PrepareStatusText();
            ProjectLoadSystem.LoadingStarted += OnLoadingStarted;
            ProjectLoadSystem.ProgressChanged += OnProgressChanged;
            ProjectLoadSystem.LoadingCompleted += OnLoadingCompleted;
        }

        private void OnLoadingStarted(LoadingScreenInfo screenInfo)
        {
            _progressBar.gameObject.SetActive(true);
            _progressLabel.gameObject.SetActive(true);
            gameObject.SetActive(true);
            _progressLabel.text = "0%";
            _progressStatusLabel.text = "";
            
            // Uses the Unity bool conversion, so a null screenInfo or a missing texture falls
            // through to the default logo.
            if (screenInfo?.CustomLogo)
            {
                _customLogo.gameObject.SetActive(true);
                _evvavoLogo.gameObject.SetActive(false);
                // Builds a new sprite covering the whole texture, with its pivot at the
                // bottom-left corner.
                _customLogo.sprite = Sprite.Create(screenInfo.CustomLogo, new Rect(0, 0, screenInfo.CustomLogo.width, screenInfo.CustomLogo.height), Vector2.zero);
            }
            else
            {
                _customLogo.gameObject.SetActive(false);
                _evvavoLogo.gameObject.SetActive(true);
            }

            _progressBar.value = 0;
            // The status label stays visible when no screen info is given.
            _progressStatusLabel.gameObject.SetActive(screenInfo?.IsStatusVisible ?? true);
        }
        
        private void OnLoadingCompleted(float percent, string feedback)
        {
            gameObject.SetActive(false);
        }

        private void OnProgressChanged(float percent, string feedback)
        {
            // The cast truncates, so 0.999 shows "99%" until exactly 1 arrives.
            _progressLabel.text = $"{(int) (percent * 100)}%";
            _progressStatusLabel.text = feedback;
            _progressBar.value = percent;
        }

        private void PrepareStatusText()
        {
            _progressStatusLabel.gameObject.SetActive(false);
        }
        
        private void PrepareLogo()
        {
            _evvavoLogo.gameObject.SetActive(false);
            _customLogo.gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides the progress widgets and the custom logo. OnLoadingStarted turns the bar and label
        /// back on, so a later load restores them.
        /// </summary>
        public void ShowSimplifiedView()
        {
            _progressBar.gameObject.SetActive(false);
            _progressLabel.gameObject.SetActive(false);
            _progressStatusLabel.gameObject.SetActive(false);
            _customLogo.gameObject.SetActive(false);
            _evvavoLogo.gameObject.SetActive(true);
            gameObject.SetActive(true);
        }
        
        public void HideSimplifiedView()
        {
            gameObject.SetActive(false);
        }
    }
}
