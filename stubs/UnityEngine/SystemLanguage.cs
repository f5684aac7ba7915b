// Stand-in of Unity's SystemLanguage (the values the code names, with Unity's numbers).
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English = 10
    }
}
