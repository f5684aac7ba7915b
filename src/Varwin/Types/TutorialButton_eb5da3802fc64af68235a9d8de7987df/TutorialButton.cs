using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.TutorialButton_eb5da3802fc64af68235a9d8de7987df
{
    /// <summary>A button of the tutorial: it is pressed while something touches its trigger.</summary>
    public class TutorialButton : VarwinObject
    {
        private int _touching;

        public bool IsPressed { get; set; }

        private void OnTriggerEnter(Collider other) => IsPressed = ++_touching > 0;

        private void OnTriggerExit(Collider other) => IsPressed = --_touching > 0;
    }
}
