// Stand-in of Unity's UnityEngine.UI.InputField (legacy): a text holder.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        private string m_Text = "";

        public string text
        {
            get => m_Text;
            set => m_Text = value ?? "";
        }
    }
}
