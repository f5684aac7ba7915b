using UnityEngine;

namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// The player's rig as the input adapter sees it: its nodes.
    /// </summary>
    public class PlayerController
    {
        public PlayerNodes Nodes { get; } = new PlayerNodes();

        public class PlayerNodes
        {
            public ControllerNode LeftHand { get; set; }
            public ControllerNode RightHand { get; set; }
            public RigNode Rig { get; set; }

            /// <summary>
            /// A hand: the node's object and the tracked controller under it.
            /// </summary>
            public class ControllerNode
            {
                public GameObject GameObject { get; set; }
                public ControllerReference Controller { get; set; }
            }

            /// <summary>
            /// The rig's object, which carries the XR rig's components.
            /// </summary>
            public class RigNode
            {
                public GameObject GameObject { get; set; }
            }

            public class ControllerReference
            {
                public Transform Controller { get; set; }
            }
        }
    }
}
