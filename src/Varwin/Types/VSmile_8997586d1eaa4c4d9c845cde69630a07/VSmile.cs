/*
 * Shows one mood at a time by turning on only the face object whose place among the three faces
 * equals the state's number, and turning the others off.
 */
using System.Collections;
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07
{
    /// <summary>A face that shows one mood at a time; None shows no face.</summary>
    public class VSmile : VarwinObject
    {
        public enum SmileState
        {
            Happy,
            Neutral,
            Sad,
            None
        }

        [SerializeField] private GameObject _happyFace, _neutralFace, _sadFace;

        public SmileState CurrentSmileState { get; private set; }

        public bool CheckSmileState(SmileState state) => CurrentSmileState == state;

        public IEnumerator SetSmileState(SmileState state)
        {
            CurrentSmileState = state;
            var faces = new[] { _happyFace, _neutralFace, _sadFace };
            for (var i = 0; i < faces.Length; i++)
            {
                if (faces[i])
                {
                    // Happy, Neutral and Sad are 0, 1 and 2, the order of faces; None is 3,
                    // matches no face, and so turns all three off.
                    faces[i].SetActive(i == (int)state);
                }
            }

            yield break;
        }
    }
}
