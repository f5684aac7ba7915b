// Stand-in of Unity's MonoBehaviour: scripts with coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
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

            return Coroutine.Start(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) => Coroutine.Stop(this, c => c.m_routine == routine);

        public void StopCoroutine(Coroutine routine) => Coroutine.Stop(this, c => c == routine);

        public void StopAllCoroutines() => Coroutine.Stop(this, c => true);

        internal override void Deactivate()
        {
            base.Deactivate();
            StopAllCoroutines();
        }
    }
}
