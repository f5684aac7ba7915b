// Stand-in of Unity's Shader: a named placeholder (there is no rendering).
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private Shader()
        {
        }

        public static Shader Find(string name) => new Shader { name = name };
    }
}
