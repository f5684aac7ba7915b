// Stand-in of Unity's UnityEngine.UI.Text (legacy text): a data holder.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string m_Text = "";

        public virtual string text
        {
            get => m_Text;
            set
            {
                m_Text = value ?? "";
                SetVerticesDirty();
            }
        }
    }
}
