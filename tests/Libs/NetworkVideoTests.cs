/*
 * Checks that the network wrappers carry a server's video state and RPCs into the local
 * components, with a NetworkManager started as client or host in-process. The client RPCs are
 * private, so the tests invoke them by reflection as if the call had arrived from the server.
 */
using System.Reflection;
using AnimalsHelperLibrary;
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
            // The server's values as its spawn carries them, then its changes and calls as they arrive.
            network.ScaleSetter.Value = 1f;
            network.SpeedSetter.Value = 2f;
            network.VolumeSetter.Value = 1f;
            video.GetComponent<NetworkObject>().Spawn();

            network.ScaleSetter.Value = 2f;
            network.MuteSetter.Value = true;
            network.SetLoopBehaviour.Value = EvvavoVideoBase.LoopBehaviourOptions.Once;
            typeof(NetworkEvvavoVideoBase).GetMethod("PlayClientRpc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(network, null);
            // With SpeedSetter at 2, one second of frames after PlayClientRpc should bring
            // CurrentTime to about 2 seconds of the 200-second file.
            PlayerLoopRunner.Run(1f);

            Assert.Equal(2f, video.Scale);
            // Scale 2 is applied uniformly to all three axes of the transform.
            Assert.Equal(new Vector3(2, 2, 2), video.transform.localScale);
            Assert.True(video.IsMuted);
            Assert.Equal(EvvavoVideoBase.LoopBehaviourOptions.Once, video.SetLoopBehaviour);
            Assert.InRange(video.CurrentTime, 1.9, 2.1);
        }

        [Fact]
        public void AnAnimalSoundCallReachesClientsButIsNotRepeatedOnTheHost()
        {
            var manager = new GameObject("network").AddComponent<NetworkManager>();
            manager.StartHost();
            var animal = new GameObject("fox", typeof(NetworkObject)).AddComponent<Audioble>();
            var network = animal.gameObject.AddComponent<NetworkAudioble>();
            animal.GetComponent<NetworkObject>().Spawn();
            var loops = 0;
            animal.PlayLoopedCalled += type => loops++;

            animal.PlayLooped(AnimalSoundType.Voice);
            // On the host the local call raises PlayLoopedCalled once; the client RPC it sends is
            // not run a second time here.
            Assert.Equal(1, loops);

            manager.Shutdown();
            // Restarting as a client and respawning lets the same RPC, invoked directly, reach the
            // Audioble and raise the event again.
            manager.StartClient();
            animal.GetComponent<NetworkObject>().Spawn();
            typeof(NetworkAudioble).GetMethod("PlayLoopedClientRpc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(network, new object[] { AnimalSoundType.Voice });
            Assert.Equal(2, loops);
            Assert.True(animal.GetComponent<AudioSource>().isPlaying);
        }
    }
}
