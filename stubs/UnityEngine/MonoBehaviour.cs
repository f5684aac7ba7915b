// Stand-in of Unity's MonoBehaviour: scripts with coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new System.NullReferenceException("routine is null");
            }

            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!", this);
                return null;
            }

            return Coroutine.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo mi = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var routine = (IEnumerator)mi.Invoke(this, mi.GetParameters().Length == 1 ? new[] { value } : null);
            Coroutine c = StartCoroutine(routine);
            if (c != null)
            {
                c.m_methodName = methodName;
            }

            return c;
        }

        public void StopCoroutine(IEnumerator routine) => Coroutine.Stop(this, c => c.m_routine == routine);

        public void StopCoroutine(Coroutine routine) => Coroutine.Stop(this, c => c == routine);

        public void StopCoroutine(string methodName) => Coroutine.Stop(this, c => c.m_methodName == methodName);

        public void StopAllCoroutines() => Coroutine.Stop(this, c => true);

        internal override void Deactivate()
        {
            base.Deactivate();
            StopAllCoroutines();
        }
    }
}
