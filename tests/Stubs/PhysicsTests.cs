using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Program.Tests.Stubs
{
    public class PhysicsTests
    {
        private class Recorder : MonoBehaviour
        {
            public readonly List<string> Log = new List<string>();
            private void OnCollisionEnter(Collision collision) => Log.Add("enter " + collision.gameObject.name);
            private void OnCollisionExit(Collision collision) => Log.Add("exit " + collision.gameObject.name);
        }

        [Fact]
        public void MovingBodyEntersAndLeavesAStaticCollider()
        {
            PlayerLoopRunner.Reset();
            var wall = new GameObject("wall", typeof(BoxCollider), typeof(Recorder));
            var ball = new GameObject("ball", typeof(SphereCollider), typeof(Rigidbody));
            ball.transform.position = new Vector3(0f, 0f, -3f);
            var body = ball.GetComponent<Rigidbody>();
            body.useGravity = false;
            body.velocity = new Vector3(0f, 0f, 5f);
            var log = wall.GetComponent<Recorder>().Log;

            PlayerLoopRunner.Run(0.3f);
            Assert.Empty(log);
            PlayerLoopRunner.Run(0.3f);
            Assert.Equal(new[] { "enter ball" }, log);
            PlayerLoopRunner.Run(1f);
            Assert.Equal(new[] { "enter ball", "exit ball" }, log);
        }

        [Fact]
        public void RaycastReportsTheNearestCollider()
        {
            PlayerLoopRunner.Reset();
            var far = new GameObject("far", typeof(SphereCollider));
            far.transform.position = new Vector3(0f, 0f, 6f);
            var near = new GameObject("near", typeof(BoxCollider));
            near.transform.position = new Vector3(0f, 0f, 3f);

            Assert.True(Physics.Raycast(new Ray(Vector3.zero, Vector3.forward), out var hit, 100f));
            Assert.Same(near.GetComponent<BoxCollider>(), hit.collider);
            Assert.Equal(2.5f, hit.distance, 4);
            Assert.True(hit.normal == Vector3.back);
            Assert.False(Physics.Raycast(new Ray(Vector3.zero, Vector3.forward), out _, 2f));
        }
    }
}
