using System.Collections.Generic;

namespace Evvavo
{
    /// <summary>
    /// Fills i18next-style placeholders: "{{name}}" becomes the value given for name.
    /// </summary>
    public static class I18next
    {
        public static string Format(string text, params KeyValuePair<string, object>[] parameters)
        {
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                text = text.Replace("{{" + parameter.Key + "}}", parameter.Value?.ToString());
            }

            return text;
        }
    }
}
