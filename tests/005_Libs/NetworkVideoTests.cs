using System.Reflection;
using Evvavo.Types.EvvavoVideo_d5793fbcf1404f45bdcd1c7b228be325;
using Evvavo.Video;
using Unity.Netcode;
using UnityEngine;
using Xunit;

namespace PlatformTests.Libs
{
    public class NetworkVideoTests
    {
        public NetworkVideoTests() => PlayerLoopRunner.Reset();

        [Fact]
        public void TheServersVideoStateAndCommandsReachAClient()
        {
            new GameObject("network").AddComponent<NetworkManager>().StartClient();
            var video = new GameObject("video", typeof(NetworkObject)).AddComponent<EvvavoVideoBase>();
            video.Url = VideoControlsTests.VideoFile(200);
            var network = video.gameObject.AddComponent<NetworkEvvavoVideoBase>();
            video.GetComponent<NetworkObject>().Spawn();

            // The server's variables and calls as they arrive on this client.
            network.ScaleSetter.Value = 2f;
            network.MuteSetter.Value = true;
            network.SetLoopBehaviour.Value = EvvavoVideoBase.LoopBehaviourOptions.Once;
            typeof(NetworkEvvavoVideoBase).GetMethod("PlayClientRpc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(network, null);
            PlayerLoopRunner.Run(1f);

            Assert.Equal(2f, video.Scale);
            Assert.Equal(new Vector3(2, 2, 2), video.transform.localScale);
            Assert.True(video.IsMuted);
            Assert.Equal(EvvavoVideoBase.LoopBehaviourOptions.Once, video.SetLoopBehaviour);
            Assert.InRange(video.CurrentTime, 0.9, 1.1);
        }
    }
}
