// Stand-in of Unity's UnityEngine.CanvasRenderer: keeps the tint a Graphic's cross-fade sets.
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        private Color m_Color = Color.white;

        public void SetColor(Color color)
        {
            m_Color = color;
        }

        public Color GetColor()
        {
            return m_Color;
        }

        public float GetAlpha()
        {
            return m_Color.a;
        }
    }
}
