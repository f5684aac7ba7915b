using System.Runtime.CompilerServices;
using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// Stands in for the shader assets the part ships in its Resources folder: blank placeholders
    /// registered under the paths MaterialImporter loads.
    /// </summary>
    internal static class AssimpShaders
    {
        [ModuleInitializer]
        internal static void Register()
        {
            foreach (var name in new[] { "Standard", "StandardUnlit", "BlitNormal" })
            {
                Resources.Register("Shaders/" + name, Shader.Find(name));
            }
        }
    }
}
