// Stand-in of Unity's UnityAction.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
