// Stand-in of Unity's UnityEngine.UI.Image: a data holder.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        private Sprite m_Sprite;

        public Sprite sprite
        {
            get => m_Sprite;
            set
            {
                m_Sprite = value;
                SetAllDirty();
            }
        }

        /// <summary>
        /// Unlike Unity, setting type marks nothing dirty.
        /// </summary>
        public Type type { get; set; }

        public bool preserveAspect { get; set; }
    }
}
