/*
 * Tests single object types with no network. Each test resets the scene, spawns a wrapper by its
 * full type name, sets properties or calls methods, then checks the resulting state. That state is
 * either in named child parts found through Part or in engine objects such as particle systems,
 * rigidbodies, animations and transforms. The type-name constants are shared with the network
 * tests. Some tests drive the player loop for a time span, and one runs it until a condition
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evvavo.Types.AdvancedVText_666c93d4d27b4f769e31f784b49afb30;
using Evvavo.Types.Bubbles_8df511c848624b76b103457a76c61ac8;
using Evvavo.Types.EvvavoAudio_5224d1b14af24efa86f01b8fcc1065c3;
using Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47;
using Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb;
using Evvavo.Types.FPSCounter_696b874cfb4c49a5a21cede04ada330c;
using Evvavo.Types.SKSimpleBot_97061a2b8fac49cdadd9becaf7b722f6;
using TMPro;
using UnityEngine;
using Varwin;
using Varwin.Types.Explosion_2ed58223002a435284c458ab2eb8e65d;
using Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7;
using Varwin.Types.Sparks_d244709673014cc599addf1eeb600025;
using Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07;
using Xunit;

namespace PlatformTests
{
    public class TypeTests
    {
        /// <summary>
        /// Full type names passed to Scenes.Spawn; NetworkSyncTests uses them too, so a renamed
        /// type needs its string changed here.
        /// </summary>
        public const string ExplosionType = "Varwin.Types.Explosion_2ed58223002a435284c458ab2eb8e65d.Explosion";
        public const string VSmileType = "Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07.VSmile";
        public const string SparksType = "Varwin.Types.Sparks_d244709673014cc599addf1eeb600025.Sparks";
        public const string ButtonType = "Varwin.Types.TutorialButton_eb5da3802fc64af68235a9d8de7987df.TutorialButton";
        public const string BotType = "Evvavo.Types.SKSimpleBot_97061a2b8fac49cdadd9becaf7b722f6.SKSimpleBot";
        public const string AudioType = "Evvavo.Types.EvvavoAudio_5224d1b14af24efa86f01b8fcc1065c3.EvvavoAudio";
        public const string BubblesType = "Evvavo.Types.Bubbles_8df511c848624b76b103457a76c61ac8.Bubbles";
        public const string ModelType = "Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb.EvvavoModel";
        public const string ImageType = "Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47.EvvavoImage";

        /// <summary>
        /// Minimal config for SetConfig in the image test; only the outline colour is given.
        /// </summary>
        private class HighlightConfig : IHighlightConfig
        {
            public Color OutlineColor { get; set; }
        }

        /// <summary>
        /// Finds a child of the owner's transform by name and returns its component of type T; a
        /// name with no match makes Find return null and GetComponent throw.
        /// </summary>
        public static T Part<T>(Component owner, string field) => owner.transform.Find(field).GetComponent<T>();

        [Fact]
        public void ExplosionPushesBodiesInItsRadiusPlaysItsEffectsAndRaisesActivated()
        {
            Scenes.Reset();
            var explosion = Scenes.Spawn<ExplosionWrapper>(ExplosionType);
            var crate = new GameObject("Crate");
            // The crate sits 2 units along x, inside the 3-unit radius set below, so the blast
            // should push it towards +x.
            crate.transform.position = new Vector3(2f, 0f, 0f);
            crate.AddComponent<BoxCollider>();
            var body = crate.AddComponent<Rigidbody>();
            var activated = 0;
            explosion.Activated += () => activated++;

            explosion.ExplosionRadius = 3f;
            // The explosion type is looked up in DynamicValueDictionary by the full name of its
            // Big member, not passed as an enum value.
            explosion.SetExplosionType(DynamicValueDictionary.Get("Varwin.Types.Explosion_ee3b4daad4d8463c90035ad165c5eae7.ExplosionType.Big"));
            explosion.SetFirePresence(ExplosionFirePresence.WithoutFire);
            explosion.Play();
            // 0.05 s of loop lets the explosion reach physics before the asserts: one Activated, a
            // positive x velocity, and only the big blast playing, since fire was turned off.
            PlayerLoopRunner.Run(0.05f);

            Assert.Equal(1, activated);
            Assert.True(body.velocity.x > 0f);
            Assert.True(Part<ParticleSystem>(explosion.Explosion_0, "_bigBlast").isPlaying);
            Assert.False(Part<ParticleSystem>(explosion.Explosion_0, "_smallBlast").isPlaying);
            Assert.False(Part<ParticleSystem>(explosion.Explosion_0, "_bigFire").isPlaying);
        }

        [Fact]
        public void VSmileShowsTheMoodItIsSetToAndKeepsItOnAValueThatDoesNotConvert()
        {
            Scenes.Reset();
            var smile = Scenes.Spawn<VSmileWrapper>(VSmileType);
            var errors = new List<string>();
            // Every log message is collected whatever its type, so errors counts all logs raised
            // while the handler is attached.
            Action<LogType, string> onLog = (type, message) => errors.Add(message);
            Debug.LogReceived += onLog;
            try
            {
                // SetSmileState is a coroutine, so one step runs it; the value comes from
                // DynamicValueDictionary by full member name.
                smile.VSmile_0bc09c64.StartCoroutine(smile.SetSmileState(DynamicValueDictionary.Get("Varwin.Types.VSmile_8997586d1eaa4c4d9c845cde69630a07.VSmile.SmileState.Sad")));
                PlayerLoopRunner.Step();
                Assert.True(smile.CheckSmileState(VSmile.SmileState.Sad));
                Assert.True(Part<Transform>(smile.VSmile_0bc09c64, "_sadFace").gameObject.activeSelf);
                Assert.False(Part<Transform>(smile.VSmile_0bc09c64, "_happyFace").gameObject.activeSelf);
                Assert.Empty(errors);

                // The plain string "Happy" does not convert; with CheckSmileState on a bare object
                // this gives two log messages, and the mood stays Sad.
                smile.VSmile_0bc09c64.StartCoroutine(smile.SetSmileState("Happy"));
                PlayerLoopRunner.Step();
                Assert.False(smile.CheckSmileState(new object()));
                Assert.Equal(2, errors.Count);
                Assert.True(smile.CheckSmileState(VSmile.SmileState.Sad));
            }
            finally
            {
                // Unsubscribing in finally keeps the static Debug.LogReceived from holding this
                // handler into later tests.
                Debug.LogReceived -= onLog;
            }
        }

        [Fact]
        public void SparksSetAndPlayTheirParticleSystem()
        {
            Scenes.Reset();
            var sparks = Scenes.Spawn<SparksWrapper>(SparksType).Sparks_0;
            var system = Part<ParticleSystem>(sparks, "_particleSystem");
            var played = 0;
            sparks.PlayCalled += () => played++;

            // Each setter writes straight into the particle system's modules; the asserts run with
            // no loop step.
            sparks.EmissionRate = 40f;
            sparks.IsLooping = false;
            sparks.ColorTint = Color.red;
            // Play must raise PlayCalled exactly once and leave the system playing until Stop.
            sparks.Play();

            Assert.Equal(40f, system.emission.rateOverTime.constant);
            Assert.False(system.main.loop);
            Assert.Equal(Color.red, system.main.startColor.color);
            Assert.True(system.isPlaying);
            Assert.Equal(1, played);
            sparks.Stop();
            Assert.False(system.isPlaying);
        }

        [Fact]
        public void BubblesSetTheirParticleSystem()
        {
            Scenes.Reset();
            var bubbles = Scenes.Spawn<BubblesWrapper>(BubblesType).Bubbles_0;
            var system = Part<ParticleSystem>(bubbles, "_particleSystem");

            // As with sparks, each value reaches the matching module at once: rate over time,
            // shape radius, start size and start lifetime.
            bubbles.ParticlesAmount = 25f;
            bubbles.EmissionRadius = 2f;
            bubbles.StartSize = 0.3f;
            bubbles.ParticlesLifetime = 4f;

            Assert.Equal(25f, system.emission.rateOverTime.constant);
            Assert.Equal(2f, system.shape.radius);
            Assert.Equal(0.3f, system.main.startSize.constant);
            Assert.Equal(4f, system.main.startLifetime.constant);
        }

        [Fact]
        public void AudioPlaysPausesResumesWhereItPausedAndStops()
        {
            Scenes.Reset();
            var audio = Scenes.Spawn<EvvavoAudioWrapper>(AudioType).EvvavoAudio_0;

            // IsPlaying is true right after StartCoroutine, since a started coroutine runs to its
            // first yield at once.
            audio.StartCoroutine(audio.PlaySound());
            Assert.True(audio.IsPlaying());
            audio.Seek(3f);
            audio.Pause();
            Assert.True(audio.IsPaused());
            Assert.False(audio.IsPlaying());
            // Starting PlaySound again after Pause resumes from the paused 3 s rather than from 0;
            // Stop then clears both states and rewinds to 0.
            audio.StartCoroutine(audio.PlaySound());
            Assert.True(audio.IsPlaying());
            Assert.Equal(3.0, audio.CurrentTime);
            audio.Stop();
            Assert.False(audio.IsPlaying() || audio.IsPaused());
            Assert.Equal(0.0, audio.CurrentTime);
        }

        [Fact]
        public void ModelPlaysAClipByIndexPausesResumesAndStops()
        {
            Scenes.Reset();
            var model = Scenes.Spawn<EvvavoModelWrapper>(ModelType).EvvavoModel_0;
            var animation = model.Animation;
            var run = new AnimationClip { name = "Run" };
            // Walk is added first and Run second, so index 1 selects Run.
            animation.AddClip(new AnimationClip { name = "Walk" }, "Walk");
            animation.AddClip(run, "Run");
            int paused = -1, stopped = -1;
            model.AnimationPaused += index => paused = index;
            model.AnimationStopped += index => stopped = index;

            // LoopMode Once must become WrapMode.Once and AnimationSpeed 2 the state's speed, both
            // checked on the Run state.
            model.LoopMode = EvvavoModel.LoopOptions.Once;
            model.AnimationSpeed = 2f;
            model.SetAnimationByIndex(1);
            Assert.True(animation.isPlaying);
            Assert.Same(run, animation.clip);
            Assert.Equal(2f, animation["Run"].speed);
            Assert.Equal(WrapMode.Once, animation["Run"].wrapMode);

            // Setting the time to 0.5 before pausing lets the test see that PlayAnimation resumes
            // at 0.5 rather than restarting; the pause and stop events report index 1.
            animation["Run"].time = 0.5f;
            model.PauseAnimation();
            Assert.Equal(1, paused);
            Assert.False(animation.isPlaying);
            model.PlayAnimation();
            Assert.Equal(0.5f, animation["Run"].time);
            model.StopAnimation();
            Assert.Equal(1, stopped);
            Assert.False(animation.isPlaying);
        }

        [Fact]
        public void ImageSortingOrderAndOutlineReachTheOutlineCopies()
        {
            Scenes.Reset();
            var image = Scenes.Spawn<EvvavoImageWrapper>(ImageType);

            // Config, enabling and sorting order are all set before one step, after which the
            // outline copies are checked.
            image.OutlineHighligher_0.SetConfig(new HighlightConfig { OutlineColor = Color.green });
            image.OutlineHighligher_0.IsEnabled = true;
            image.SortingOrder = 7;
            PlayerLoopRunner.Step();

            // Copies are the SpriteRenderers under the object whose names start with "Outline
            // part"; 24 are expected, each with sorting order 7 and the green colour.
            var copies = image.GetGameObject().GetComponentsInChildren<SpriteRenderer>().Where(x => x.name.StartsWith("Outline part")).ToArray();
            Assert.Equal(24, copies.Length);
            Assert.All(copies, copy => Assert.Equal((7, Color.green), (copy.sortingOrder, copy.color)));
            image.OutlineHighligher_0.IsEnabled = false;
            // GetComponentsInChildren skips inactive objects by default, so after disabling, no
            // active copies may remain.
            Assert.Empty(image.GetGameObject().GetComponentsInChildren<SpriteRenderer>().Where(x => x.name.StartsWith("Outline part")));
        }

        [Fact]
        public void AdvancedTextAppliesItsSettingsToThePanelText()
        {
            Scenes.Reset();
            var text = Scenes.Spawn<AdvancedVTextWrapper>("Evvavo.Types.AdvancedVText_666c93d4d27b4f769e31f784b49afb30.AdvancedVText").AdvancedVText_0;
            // The label is the TextMeshProUGUI under the _front part's PanelLayoutHandler.
            var label = Part<PanelLayoutHandler>(text, "_front").GetComponentInChildren<TextMeshProUGUI>();

            text.PanelText = "Hello";
            text.Bold = true;
            text.Underline = true;
            // Right and Bottom must combine into TextAlignmentOptions.BottomRight, as Bold and
            // Underline combine as flags.
            text.HorizontalTextAlignment = AdvancedVText.HorizontalAlignment.Right;
            text.VerticalTextAlignment = AdvancedVText.VerticalAlignment.Bottom;
            text.SetMaxFontSize = 20f;
            // Mirroring on the back must make the _back part active.
            text.MirroredOnBack = true;

            Assert.Equal("Hello", label.text);
            Assert.Equal(FontStyles.Bold | FontStyles.Underline, label.fontStyle);
            Assert.Equal(TextAlignmentOptions.BottomRight, label.alignment);
            Assert.Equal(20f, label.fontSizeMax);
            Assert.True(Part<Transform>(text, "_back").gameObject.activeSelf);
        }

        [Fact]
        public void BotDrivesItsLegThenTurnsAndGoesRoundTheCircuit()
        {
            Scenes.Reset();
            var bot = Scenes.Spawn<SKSimpleBotWrapper>(BotType).SKSimpleBot_0;
            // Per the asserts, after 3 s the bot is at (0,0,2) facing +x, and 2.2 s later it has
            // driven the next 2-unit leg to (2,0,2).
            bot.Forward = 2f;
            bot.Rotation = 90f;
            bot.IsCircuit = true;

            PlayerLoopRunner.Run(3f);
            Assert.True(Vector3.Distance(new Vector3(0f, 0f, 2f), bot.transform.position) < 0.01f);
            Assert.True(Vector3.Distance(Vector3.right, bot.transform.forward) < 0.01f);
            PlayerLoopRunner.Run(2.2f);
            Assert.True(Vector3.Distance(new Vector3(2f, 0f, 2f), bot.transform.position) < 0.01f);
        }

        [Fact]
        public void PanelPivotSnapsToTheCornerOfTheCamerasView()
        {
            Scenes.Reset();
            var pivot = Scenes.Spawn<FPSCounterWrapper>("Evvavo.Types.FPSCounter_696b874cfb4c49a5a21cede04ada330c.FPSCounter").PanelPivot_0;
            // The canvas is 0.4 by 0.2, so half its width, 0.2, comes off the right edge below.
            Part<RectTransform>(pivot, "_interactiveCanvasRect").sizeDelta = new Vector2(0.4f, 0.2f);
            var camera = new GameObject("Camera").AddComponent<Camera>();

            pivot.HorizontalAlignment = HorizontalAlignment.Right;
            pivot.VerticalAlignment = VerticalAlignment.Top;
            pivot.SnapPivot(camera);

            // At depth 3 the half-height of a 60° vertical view is tan(30°)·3 ≈ 1.732, and the
            // half-width is that times the aspect, minus the 0.2 half-width of the canvas.
            var halfHeight = Mathf.Tan(30f * Mathf.Deg2Rad) * 3f;
            var expected = new Vector3(halfHeight * camera.aspect - 0.2f, halfHeight, 3f);
            Assert.True(Vector3.Distance(expected, pivot.transform.localPosition) < 0.001f);
        }

        [Fact]
        public void FallenObjectIsPutBackAndRaisesRespawn()
        {
            Scenes.Reset();
            var bot = Scenes.Spawn<SKSimpleBotWrapper>(BotType);
            var body = bot.GetGameObject().AddComponent<Rigidbody>();
            var respawn = bot.GetGameObject().AddComponent<RespawnBehaviour>();
            // Under gravity the Rigidbody falls from where it was spawned until it is below -1 and
            // gets put back.
            respawn.RespawnHeight = -1f;
            // Saved before any step, so the respawn point is the spawn position, the origin
            // according to the later assert.
            respawn.SaveRespawnTransform();
            Wrapper respawned = null;
            respawn.OnWrapperRespawn += wrapper => respawned = wrapper;

            // Run gets a 2 s limit and a condition, and its result must be true, so the respawn
            // must happen within that span.
            Assert.True(PlayerLoopRunner.Run(2f, () => respawned != null));
            Assert.Same(bot, respawned);
            Assert.Equal(Vector3.zero, bot.GetGameObject().transform.position);
            // Besides the position, the velocity built up during the fall must be cleared.
            Assert.Equal(Vector3.zero, body.velocity);
        }
    }
}
