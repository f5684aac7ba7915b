using System.Collections;
using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    /// <summary>The call forms that the zone handlers use: each hands the call to its object.</summary>
    public partial class LogicOfScene52
    {
        private IEnumerator ForceDropObjectInLeftHand(dynamic player) => player.ForceDropObjectInLeftHand();

        private void SetTextBlockly(dynamic target, object text) => target.SetTextBlockly(text);

        private void ChangeObjectColor(dynamic behaviour, Color color) => behaviour.ChangeObjectColor(color);

        private void MoveByAxisWithSpeed(dynamic behaviour, MotionBehaviour.Axis axis, float speed) => behaviour.MoveByAxisWithSpeed(axis, speed);
    }
}
