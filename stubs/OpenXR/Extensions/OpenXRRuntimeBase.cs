// Stand-in of the OpenXR runtime selector plug-in's runtime entry: a runtime's name.
namespace OpenXR.Extensions
{
    public class OpenXRRuntimeBase
    {
        public OpenXRRuntimeBase(string name) => Name = name;

        public string Name { get; }
    }
}
