using Evvavo.Models.Data;

namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// A scene's settings: where the editor's camera starts (unset: above the player's spawn
    /// point).
    /// </summary>
    public class SceneData
    {
        public Vector3DT CameraSpawnPosition;
        public QuaternionDT CameraSpawnRotation;
    }
}
