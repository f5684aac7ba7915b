using System.Globalization;
using System.Linq;

namespace Varwin
{
    /// <summary>The logic blocks' text join; numbers are written the invariant way.</summary>
    public static class VString
    {
        public static string Concat(params object[] parts) =>
            string.Concat(parts.Select(part => part is System.IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : part?.ToString()));
    }
}
