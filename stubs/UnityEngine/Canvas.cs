// Stand-in of Unity's UnityEngine.Canvas: a data holder; nested canvases take the root's render mode.
namespace UnityEngine
{
    /// <summary>
    /// Camera and sorting order are only stored; nothing is drawn or sorted by them.
    /// </summary>
    public sealed class Canvas : Behaviour
    {
        private RenderMode m_RenderMode;

        public Canvas rootCanvas
        {
            get
            {
                var canvases = GetComponentsInParent<Canvas>();
                return canvases.Length > 0 ? canvases[canvases.Length - 1] : this;
            }
        }

        public bool isRootCanvas => rootCanvas == this;

        public RenderMode renderMode
        {
            get => isRootCanvas ? m_RenderMode : rootCanvas.renderMode;
            set => m_RenderMode = value;
        }

        public Camera worldCamera { get; set; }

        public int sortingOrder { get; set; }
    }
}
