using UnityEngine;

namespace Varwin
{
    /// <summary>The call forms that the handlers use: each hands the call to its object.</summary>
    public partial class LogicOfScene12
    {
        private void Deactivate(dynamic target) => target.Deactivate();

        private void StopAnyMovement(dynamic motion) => motion.StopAnyMovement();

        private void SetPosition(dynamic motion, Vector3 position) => motion.SetPosition(position);

        private void Seek(dynamic player, object time) => player.Seek(time);

        private void Play(dynamic player) => player.Play();
    }
}
