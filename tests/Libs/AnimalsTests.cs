/*
 * Exercises three animal helpers on bare GameObjects: a looping sound, a ragdoll that goes limp
 * and recovers, and a typed speech bubble. Time moves only through PlayerLoopRunner, which the
 * constructor resets because xUnit builds a fresh instance for every test. The second and third
 * tests keep the root inactive while adding children and serialized fields, so each component
 * first wakes with them in place.
 */
using AnimalsHelperLibrary;
using TMPro;
using UnityEngine;
using Xunit;

namespace PlatformTests.Libs
{
    public class AnimalsTests
    {
        public AnimalsTests() => PlayerLoopRunner.Reset();

        [Fact]
        public void AnAnimalSoundPlaysLoopedUntilStopped()
        {
            var voice = new AudioClip();
            // Slot 0 of _clips is null and slot 1 holds the voice clip, so the Assert.Same below
            // shows Voice is played from the second slot.
            var animal = new GameObject("fox").AddComponent<Audioble>().Set("_clips", new[] { null, voice });
            var calls = "";
            animal.PlayLoopedCalled += type => calls += type;
            animal.StopCalled += () => calls += " stop";
            var source = animal.GetComponent<AudioSource>();

            animal.PlayLooped(AnimalSoundType.Voice);
            Assert.True(source.isPlaying && source.loop);
            Assert.Same(voice, source.clip);

            animal.StopAudio();
            Assert.False(source.isPlaying);
            // Each event fires once, in call order: "Voice" from PlayLoopedCalled, then " stop"
            // from StopCalled.
            Assert.Equal("Voice stop", calls);
        }

        [Fact]
        public void ADeadBodyFallsLimpAndARevivedOneTakesItsPoseBack()
        {
            var animal = new GameObject("fox");
            animal.SetActive(false);
            var bone = new GameObject("spine").AddComponent<Rigidbody>();
            bone.transform.SetParent(animal.transform);
            bone.transform.localPosition = new Vector3(0, 1, 0);
            var ragdoll = animal.AddComponent<RagdollHelper>();
            animal.SetActive(true);
            // Enabling the root with the bone already parented makes the ragdoll hold it kinematic
            // while alive.
            Assert.True(bone.isKinematic);

            ragdoll.Die();
            PlayerLoopRunner.Run(0.5f);
            Assert.False(bone.isKinematic);
            // After half a second of simulated physics the bone, which started at local y 1, must
            // have dropped below 0.5.
            Assert.True(bone.transform.localPosition.y < 0.5f);

            ragdoll.Resurrect();
            Assert.True(bone.isKinematic);
            // The pose comes back at once, with no frames run, to the local position it had before
            // Die.
            Assert.Equal(new Vector3(0, 1, 0), bone.transform.localPosition);
        }

        [Fact]
        public void AReplicaIsTypedInItsBubbleAndTheBubbleHidesAfterTheDelay()
        {
            var animal = new GameObject("fox");
            animal.SetActive(false);
            var bubble = new GameObject("bubble").AddComponent<CanvasGroup>();
            bubble.transform.SetParent(animal.transform);
            var header = new GameObject("header").AddComponent<TextMeshProUGUI>();
            var message = new GameObject("message").AddComponent<TextMeshProUGUI>();
            var talkable = animal.AddComponent<Talkable>().Set("_bubble", bubble).Set("_header", header).Set("_message", message);
            animal.SetActive(true);
            string shown = null;
            talkable.ShowTextCalled += (h, m) => shown = h + ": " + m;

            talkable.SayText("Hello there", "Fox");
            PlayerLoopRunner.Run(0.5f);
            Assert.True(bubble.gameObject.activeSelf);
            Assert.Equal("Fox", header.text);
            // Half a second in, the eleven-character message is only partly typed: at least one
            // character, fewer than all.
            Assert.True(message.text.Length > 0 && message.text.Length < 11);
            PlayerLoopRunner.Run(0.5f);
            Assert.Equal("Hello there", message.text);
            Assert.Equal(1f, bubble.alpha);
            Assert.Equal("Fox: Hello there", shown);

            // By 3.5 seconds after SayText the bubble has been switched off.
            PlayerLoopRunner.Run(2.5f);
            Assert.False(bubble.gameObject.activeSelf);
        }
    }
}
