using System;
using System.Linq;
using UnityEngine;

namespace AnimalsHelperLibrary
{
    /// <summary>
    /// Switches an animal between its posed body and a limp ragdoll: Die hands the bones' rigidbodies to physics,
    /// Resurrect takes them back and returns each bone to the pose it had at start.
    /// </summary>
    public class RagdollHelper : MonoBehaviour
    {
        public event Action DieCalled;
        public event Action ResurrectCalled;

        private Rigidbody[] _bones;
        private Vector3[] _positions;
        private Quaternion[] _rotations;

        private void Awake()
        {
            _bones = GetComponentsInChildren<Rigidbody>(true);
            _positions = _bones.Select(x => x.transform.localPosition).ToArray();
            _rotations = _bones.Select(x => x.transform.localRotation).ToArray();
            SetLimp(false);
        }

        public void Die()
        {
            SetLimp(true);
            DieCalled?.Invoke();
        }

        public void Resurrect()
        {
            SetLimp(false);
            for (int i = 0; i < _bones.Length; i++)
            {
                _bones[i].transform.localPosition = _positions[i];
                _bones[i].transform.localRotation = _rotations[i];
            }

            ResurrectCalled?.Invoke();
        }

        private void SetLimp(bool limp)
        {
            foreach (Rigidbody bone in _bones)
            {
                bone.isKinematic = !limp;
                bone.velocity = Vector3.zero;
            }
        }
    }
}
