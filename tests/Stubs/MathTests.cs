using UnityEngine;
using Xunit;

namespace Program.Tests.Stubs
{
    public class MathTests
    {
        private static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, $"{expected} != {actual}");

        [Fact]
        public void EulerAnglesRoundTripInZxyOrder()
        {
            var q = Quaternion.Euler(30f, 200f, 350f);
            Near(new Vector3(30f, 200f, 350f), q.eulerAngles);
            Assert.True(Quaternion.Euler(0f, 90f, 0f) * Vector3.forward == Vector3.right);
            Assert.True(Quaternion.Euler(90f, 0f, 0f) * Vector3.forward == Vector3.down);
        }

        [Fact]
        public void LookRotationTurnsForwardAndKeepsUp()
        {
            var q = Quaternion.LookRotation(new Vector3(1f, 1f, 0f), Vector3.up);
            Assert.True(q * Vector3.forward == new Vector3(1f, 1f, 0f).normalized);
            Assert.Equal(0f, Vector3.Dot(q * Vector3.right, Vector3.up), 5);
        }

        [Fact]
        public void TrsInverseUndoesTheTransform()
        {
            var m = Matrix4x4.TRS(new Vector3(1f, 2f, 3f), Quaternion.Euler(10f, 20f, 30f), new Vector3(2f, 3f, 4f));
            var p = new Vector3(5f, -6f, 7f);
            Near(p, m.inverse.MultiplyPoint(m.MultiplyPoint(p)));
            Assert.True(m.rotation == Quaternion.Euler(10f, 20f, 30f));
            Near(new Vector3(2f, 3f, 4f), m.lossyScale);
            Assert.Equal("(1.00, 2.00, 3.00)", m.GetPosition().ToString());
        }
    }
}
