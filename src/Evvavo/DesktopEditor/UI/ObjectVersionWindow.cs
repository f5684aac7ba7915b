/*
 * Shows a modal browser view with the object versions page. It asks the user to restart the
 * project on close if library items were replaced since the window last closed. Showing resizes
 * the view to a fixed 768 by 660 and takes the web host from Settings on the first show. It then
 * opens a URL carrying the session tokens, workspace, project, scene and language.
 */
using Evvavo.Cef;
using Evvavo.Core;

namespace Evvavo.DesktopEditor.UI
{
    public class ObjectVersionWindow : ModalWindow
    {   
        private const string WebViewPath = "objects-versions-modal";
        private const int BrowserViewWidth = 768;
        private const int BrowserViewHeight = 660;
        
        [UnityEngine.SerializeField]
        CefRawImage _cefRawImage;
        
        private string _baseViewUrl;
        private bool _objectVersionChanged;

        private void Awake()
        {
            InitWindow();
            ProjectData.LibraryItemsReplaced += ObjectVersionChanged;
        }

        private void OnDestroy()
        {
            ProjectData.LibraryItemsReplaced -= ObjectVersionChanged;
        }

        private void ObjectVersionChanged()
        {
            _objectVersionChanged = true;
        }
        
        /// <summary>
        /// Opens the window with the versions page; the toolbar's versions button calls it.
        /// </summary>
        public void Show() => ShowWindow();

        protected override void ShowWindow()
        {
            base.ShowWindow();
            
            _cefRawImage.Resize(BrowserViewWidth, BrowserViewHeight);
            
            // The host is cached after the first show, so later changes to
            // Settings.Instance.WebHost are not picked up.
            if (string.IsNullOrEmpty(_baseViewUrl))
                _baseViewUrl = Settings.Instance.WebHost;
            
            _cefRawImage.OpenUrl(GetUrl());
        }

        public override void HideWindow()
        {
            if (_objectVersionChanged)
            {
                // The popup's button calls Helper.RestartProject; the flag below is cleared
                // whether or not the popup appeared.
                DesktopPopupManager.ShowSingleButtonPopup("OBJECT_VERSION_CHANGED", "OK", Helper.RestartProject);
            }

            _objectVersionChanged = false;
            base.HideWindow();
        }
        
        private string GetUrl()
        {
            // The URL looks like
            // host/objects-versions-modal?refresh_token=R&workspace_id=W&project_id=P&scene_id=S&lang=L,
            // with &access_token=A appended only when a token exists.
            string accessToken = "";
            if (!string.IsNullOrEmpty(GraphQLApi.AccessToken))
                accessToken = $"&access_token={GraphQLApi.AccessToken}";

            return $"{_baseViewUrl}/{WebViewPath}" +
                   $"?refresh_token={GraphQLApi.RefreshToken}&" +
                   $"workspace_id={GraphQLApi.WorkspaceId}&" +
                   $"project_id={ProjectData.ProjectId}&" +
                   $"scene_id={ProjectData.SceneId}&" +
                   $"lang={Settings.Instance.Language}" +
                   $"{accessToken}";
        }
    }
}
