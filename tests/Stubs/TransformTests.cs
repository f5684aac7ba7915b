/*
 * Checks world and local transform maths for a child under a moved, rotated and non-uniformly
 * scaled parent, including setting the world position and unparenting.
 */
using UnityEngine;
using Xunit;

namespace Program.Tests.Stubs
{
    public class TransformTests
    {
        public TransformTests() => PlayerLoopRunner.Reset();

        /// <summary>
        /// Compares by distance within 1e-4, because the rotation makes exact float equality
        /// unreliable.
        /// </summary>
        private static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-4f, $"{expected} != {actual}");

        [Fact]
        public void WorldAndLocalUnderARotatedScaledParent()
        {
            Transform parent = new GameObject("p").transform;
            parent.position = new Vector3(1, 0, 0);
            parent.rotation = Quaternion.Euler(0, 90, 0);
            parent.localScale = new Vector3(2, 1, 1);
            Transform child = new GameObject("c").transform;
            child.SetParent(parent, false);
            child.localPosition = new Vector3(1, 0, 0);

            // Local (1,0,0) is scaled on x to (2,0,0), turned 90° about y to (0,0,-2), then offset
            // by (1,0,0), giving (1,0,-2).
            Near(new Vector3(1, 0, -2), child.position);
            Near(new Vector3(2, 1, 1), child.lossyScale);
            Near(child.localPosition, parent.InverseTransformPoint(child.position));
            Near(child.position, parent.localToWorldMatrix.MultiplyPoint3x4(child.localPosition));

            child.position = new Vector3(1, 0, 2);
            // In reverse, (1,0,2) minus (1,0,0) is (0,0,2), unrotated to (-2,0,0), then divided by
            // the x scale of 2 to give (-1,0,0).
            Near(new Vector3(-1, 0, 0), child.localPosition);

            // SetParent with its default keeps the world position and rotation, so the child stays
            // at (1,0,2) with the parent's 90° yaw.
            child.SetParent(null);
            Near(new Vector3(1, 0, 2), child.position);
            Near(new Vector3(0, 90, 0), child.eulerAngles);
            Assert.Equal(0, parent.childCount);
        }
    }
}
