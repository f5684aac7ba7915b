// Stand-in of the Windows Forms clipboard: keeps the text last put on it.
namespace System.Windows.Forms
{
    public static class Clipboard
    {
        private static string s_Text = string.Empty;

        public static void SetText(string text) => s_Text = text;

        public static string GetText() => s_Text;
    }
}
