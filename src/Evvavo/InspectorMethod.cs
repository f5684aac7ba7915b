using System.Reflection;
using Varwin.Public;

namespace Evvavo
{
    /// <summary>
    /// A parameterless method of an object's component that the inspector shows as a button.
    /// </summary>
    public class InspectorMethod
    {
        public readonly MethodInfo MethodInfo;
        public readonly ComponentReference ComponentReference;
        public readonly I18n LocalizedName;

        public InspectorMethod(ComponentReference reference, MethodInfo methodInfo, I18n localizedName)
        {
            ComponentReference = reference;
            MethodInfo = methodInfo;
            LocalizedName = localizedName;
        }
    }
}
