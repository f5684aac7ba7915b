/*
 * Records the local position, rotation and scale of this object and each of its descendants in the
 * editor, then writes those values back when the component is disabled, undoing any pose the
 * Animator left behind. OnValidate fills four parallel lists through AppendTransformInfo, so entry
 * i in each list describes the same transform. OnEnable switches the Animator on, and OnDisable
 * switches it off and restores the recorded pose.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb
{
    public class AnimatorController : MonoBehaviour
    {
        [SerializeField] private Animator _animator;
        [SerializeField] private List<Transform> _transforms;
        [SerializeField] private List<Vector3> _localPositions;
        [SerializeField] private List<Quaternion> _localRotations;
        [SerializeField] private List<Vector3> _localScales;

        private void OnValidate()
        {
            // Once a snapshot exists it is kept, so later edits in the Inspector do not overwrite
            // it; emptying the transforms list forces a new capture.
            if (_transforms != null && _transforms.Count > 0)
            {
                return;
            }
            
            if (_transforms == null)
            {
                _transforms = new List<Transform>();
            }
            
            if (_localPositions == null)
            {
                _localPositions = new List<Vector3>();
            }
            
            if (_localRotations == null)
            {
                _localRotations = new List<Quaternion>();
            }
            
            if (_localScales == null)
            {
                _localScales = new List<Vector3>();
            }
            
            _transforms.Clear();
            _localPositions.Clear();
            _localRotations.Clear();
            _localScales.Clear();
            
            AppendTransformInfo(transform);
        }

        /// <summary>
        /// Adds one entry to all four lists together, which keeps them the same length.
        /// </summary>
        private void AppendTransformInfo(Transform target)
        {
            _transforms.Add(target);
            _localPositions.Add(target.localPosition);
            _localRotations.Add(target.localRotation);
            _localScales.Add(target.localScale);

            // Iterating a Transform yields only its direct children, so the recursion covers
            // deeper levels, parent first.
            foreach (Transform child in target)
            {
                AppendTransformInfo(child);
            }
        }

        void OnEnable()
        {
            _animator.enabled = true;
        }

        void OnDisable()
        {
            _animator.enabled = false;
        
            // The value lists are indexed with the same i as the transforms list.
            for (int i = 0; i < _transforms.Count; i++)
            {
                Transform transformInfo = _transforms[i];
                transformInfo.localPosition = _localPositions[i];
                transformInfo.localRotation = _localRotations[i];
                transformInfo.localScale = _localScales[i];
            }
        }
    }
}
