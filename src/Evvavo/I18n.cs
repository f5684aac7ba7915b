using System;

namespace Evvavo
{
    /// <summary>
    /// A text in each of the platform's languages.
    /// </summary>
    [Serializable]
    public class I18n
    {
        public string en;
        public string ru;
        public string zh;
        public string ko;
    }
}
