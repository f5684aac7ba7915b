/*
 * Shows this object's mesh only in edit mode and hides it in every other mode, reacting to the
 * mode-switch notifications received through OnSwitchMode.
 */
using UnityEngine;
using global::Varwin.Public;
using Evvavo;


namespace Varwin.Types.TeleportAreaCustom_ec26d776b47344db92624e38f10dc51d
{
    public partial class TeleportAreaCustom :  VarwinObject, ISwitchModeSubscriber
    {
        [SerializeField] private MeshRenderer _selfMeshRenderer;
        private void Start()
        {
            // Replaces any serialized renderer with the one on this GameObject.
            _selfMeshRenderer = GetComponent<MeshRenderer>();
        }

		public void OnSwitchMode(GameMode newMode, GameMode oldMode)
		{
			// Every mode other than Edit hides the renderer.
			if (newMode == GameMode.Edit)
			{
				_selfMeshRenderer.enabled = true;
			}
			else
			{
				_selfMeshRenderer.enabled = false;
			}
		}
    }
}
