/*
 * Checks that spawned object types stay in step over Netcode for GameObjects. SpawnIn resets the
 * scene, starts a NetworkManager as client, server or host, and spawns the wrapper. Each test then
 * writes a network variable, or invokes a private client RPC by reflection, and checks the
 * component the value should reach. A server test runs the loop to see its change written out, and
 * a host test checks that its own audio is not replayed. One test starts the example project as
 * host and drives its lobby through the client's text commands.
 */
using System.Reflection;
using Evvavo;
using Evvavo.Multiplayer;
using Evvavo.Types.Bubbles_8df511c848624b76b103457a76c61ac8;
using Evvavo.Types.EvvavoAudio_5224d1b14af24efa86f01b8fcc1065c3;
using Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47;
using Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb;
using Evvavo.Types.SKSimpleBot_97061a2b8fac49cdadd9becaf7b722f6;
using Unity.Netcode;
using UnityEngine;
using Varwin;
using Varwin.Types.Explosion_2ed58223002a435284c458ab2eb8e65d;
using Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7;
using Varwin.Types.Sparks_d244709673014cc599addf1eeb600025;
using Varwin.Types.TutorialButton_eb5da3802fc64af68235a9d8de7987df;
using Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07;
using Xunit;

namespace PlatformTests
{
    /// <summary>
    /// The session runs as a client: the spawner spawns each object's NetworkObject, and the
    /// server's changes are written into the network variables (or its RPCs called) as the
    /// network would deliver them.
    /// </summary>
    public class NetworkSyncTests
    {
        /// <summary>
        /// Scenes.Reset comes before the new NetworkManager so each test gets its own; asHost takes
        /// precedence over asServer, and with neither set the manager runs as a client.
        /// </summary>
        private static T SpawnIn<T>(string type, bool asServer = false, bool asHost = false) where T : Wrapper
        {
            Scenes.Reset();
            var manager = new GameObject("NetworkManager").AddComponent<NetworkManager>();
            var started = asHost ? manager.StartHost() : asServer ? manager.StartServer() : manager.StartClient();
            return Scenes.Spawn<T>(type);
        }

        /// <summary>
        /// Finds the instance method by name among non-public members only and invokes it with
        /// args, as the network would deliver the RPC; a wrong name makes GetMethod return null and
        /// the call throw.
        /// </summary>
        private static void Deliver(object target, string rpc, params object[] args) =>
            target.GetType().GetMethod(rpc, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        [Fact]
        public void ServerBubblesChangeIsWrittenToItsVariableOnTheNextPhysicsStep()
        {
            // As server, the component's change is not written at once; a 0.05 s run of the loop,
            // covering a physics step, is needed before the variable holds 0.3.
            var bubbles = SpawnIn<BubblesWrapper>(TypeTests.BubblesType, asServer: true);
            Assert.True(bubbles.NetworkObject_0.IsSpawned);
            bubbles.Bubbles_0.StartSize = 0.3f;
            PlayerLoopRunner.Run(0.05f);
            Assert.Equal(0.3f, bubbles.NetworkBubbles_0.StartSize.Value);
        }

        [Fact]
        public void BubblesReachTheClient()
        {
            var bubbles = SpawnIn<BubblesWrapper>(TypeTests.BubblesType);
            // On a client, writing the variable is enough: the component has the value with no
            // loop step in between.
            bubbles.NetworkBubbles_0.Color.Value = Color.blue;
            Assert.Equal(Color.blue, bubbles.Bubbles_0.Color);
        }

        [Fact]
        public void SparksReachTheClient()
        {
            var sparks = SpawnIn<SparksWrapper>(TypeTests.SparksType);
            sparks.NetworkSparks_0.Color.Value = Color.blue;
            Assert.Equal(Color.blue, sparks.Sparks_0.ColorTint);
        }

        [Fact]
        public void TutorialButtonReachesTheClient()
        {
            var button = SpawnIn<TutorialButtonWrapper>(TypeTests.ButtonType);
            button.TutorialButtonNetwork_0.IsPressed.Value = true;
            Assert.True(button.TutorialButton_0.IsPressed);
        }

        [Fact]
        public void BotReachesTheClient()
        {
            var bot = SpawnIn<SKSimpleBotWrapper>(TypeTests.BotType);
            bot.SKSimpleBotNetwork_0.MovementSpeed.Value = 4f;
            Assert.Equal(4f, bot.SKSimpleBot_0.MovementSpeed);
        }

        [Fact]
        public void AudioReachesTheClient()
        {
            var audio = SpawnIn<EvvavoAudioWrapper>(TypeTests.AudioType);
            audio.NetworkEvvavoAudio_0.Volume.Value = 0.25f;
            // Volume arrives through the variable while playback needs the RPC; both are checked
            // afterwards.
            Deliver(audio.NetworkEvvavoAudio_0, "PlayClientRpc");
            Assert.Equal(0.25f, audio.EvvavoAudio_0.Volume);
            Assert.True(audio.EvvavoAudio_0.IsPlaying());
        }

        [Fact]
        public void HostDoesNotReplayItsOwnAudio()
        {
            // As host the process is both server and client; the test plays and seeks to 2 s
            // locally, and CurrentTime still reading 2.0 after a loop run shows nothing synced
            // back restarted it.
            var audio = SpawnIn<EvvavoAudioWrapper>(TypeTests.AudioType, asHost: true);
            audio.EvvavoAudio_0.StartCoroutine(audio.EvvavoAudio_0.PlaySound());
            audio.EvvavoAudio_0.Seek(2f);
            PlayerLoopRunner.Run(0.05f);
            Assert.Equal(2.0, audio.EvvavoAudio_0.CurrentTime);
        }

        [Fact]
        public void ModelReachesTheClient()
        {
            var model = SpawnIn<EvvavoModelWrapper>(TypeTests.ModelType);
            model.NetworkEvvavoModel_0.SetAnimationSpeed.Value = 3f;
            Assert.Equal(3f, model.EvvavoModel_0.AnimationSpeed);
        }

        [Fact]
        public void ImageReachesTheClient()
        {
            var image = SpawnIn<EvvavoImageWrapper>(TypeTests.ImageType);
            // The synced value is read back through the wrapper's own SortingOrder.
            image.EvvavoImageSync_0.SortingOrder.Value = 4;
            Assert.Equal(4, image.SortingOrder);
        }

        [Fact]
        public void SmileReachesTheClient()
        {
            var smile = SpawnIn<VSmileWrapper>(TypeTests.VSmileType);
            // The state enum is passed as the RPC's single argument.
            Deliver(smile.NetworkSmileComponent, "SetSmileStateClientRpc", VSmile.SmileState.Neutral);
            Assert.Equal(VSmile.SmileState.Neutral, smile.VSmile_0bc09c64.CurrentSmileState);
        }

        [Fact]
        public void TheStartAsHostSpawnsTheNetworkHalvesListsItsPlayerAndShowsTheSyncedValues()
        {
            // The cast below requires the singleton created by this start to be the project's
            // manager subclass, which is both server and client when hosting.
            Client.Start(Scenes.ExampleProject, "--host", "7790");

            var host = (EvvavoNetworkManager) NetworkManager.Singleton;
            Assert.True(host.IsServer && host.IsClient);
            // The host lists itself under the server's client id, with its own nickname.
            Assert.Equal(host.Nickname, host.ConnectedPlayers[NetworkManager.ServerClientId].Nickname);
            PlayerLoopRunner.Step();
            // The asserts match exact substrings of the "show" output, so indentation, spacing,
            // quotes and newlines are all part of what is checked.
            string shown = Client.Type("show");
            Assert.Contains("  83 TutorialButton (9, 0, 21) active IsPressed=False\n", shown);
            Assert.Contains($"screen Lobby\n  text Nickname \"{host.Nickname}\"\n", shown);
            Assert.Contains("text PlayersCount \"1/8\"", shown);
            Assert.Equal(GameMode.SingleProject, ProjectData.GameMode);
            // Clicking Start in the lobby moves the game mode from SingleProject to Play.
            Client.Type("click Start");
            Assert.Equal(GameMode.Play, ProjectData.GameMode);
        }

        [Fact]
        public void ExplosionReachesTheClient()
        {
            var explosion = SpawnIn<ExplosionWrapper>(TypeTests.ExplosionType);
            // Medium with fire must start the particle system on the part named _mediumFire, found
            // through TypeTests.Part.
            Deliver(explosion.NetworkExplosion_0, "PlayClientRpc", ExplosionType.Medium, ExplosionFirePresence.WithFire);
            Assert.True(TypeTests.Part<ParticleSystem>(explosion.Explosion_0, "_mediumFire").isPlaying);
        }
    }
}
