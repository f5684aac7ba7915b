using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;

namespace Varwin.Core.Behaviours
{
    /// <summary>Base of the object behaviours that the logic reaches through GetBehaviour.</summary>
    public abstract class VarwinBehaviour : MonoBehaviour
    {
        public Wrapper Wrapper;

        /// <summary>Gives a spawned object its behaviours and its collision listener.</summary>
        public static void AddBehaviours(Wrapper wrapper)
        {
            GameObject gameObject = wrapper.GetGameObject();
            gameObject.AddComponent<CollisionListener>().Wrapper = wrapper;
            foreach (VarwinBehaviour behaviour in new VarwinBehaviour[]
            {
                gameObject.AddComponent<MotionBehaviour>(), gameObject.AddComponent<RotateBehaviour>(),
                gameObject.AddComponent<PhysicsBehaviour>(), gameObject.AddComponent<InteractionBehaviour>(),
                gameObject.AddComponent<ScaleBehaviour>(), gameObject.AddComponent<LightBehaviour>(),
                gameObject.AddComponent<VisualizationBehaviour>(), gameObject.AddComponent<ExportableBehaviour>()
            })
            {
                behaviour.Wrapper = wrapper;
            }
        }

        /// <summary>The transform of a target object (a wrapper) the logic passes.</summary>
        protected static Transform TransformOf(object target) => ((Wrapper) target).GetGameObject().transform;
    }
}
