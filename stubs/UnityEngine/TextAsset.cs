// Stand-in of Unity's TextAsset: a text file asset.
namespace UnityEngine
{
    public class TextAsset : Object
    {
    }
}
