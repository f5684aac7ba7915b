using System;
using System.Linq;
using Evvavo.Client;
using UnityEngine;

namespace AnimalsHelperLibrary.Example
{
    /// <summary>
    /// A fox as its prefab holds it: two bones with rigidbodies, the ragdoll helper and the sound
    /// helper with its clips. Idle, it dies (its bones fall limp while the frame loop runs, its death
    /// sound plays), then comes back into its pose.
    /// </summary>
    public static class Animals
    {
        public static int Main()
        {
            var fox = new GameObject("Fox");
            foreach ((string name, float height) in new[] { ("Spine", 1f), ("Head", 1.5f) })
            {
                var bone = new GameObject(name, typeof(Rigidbody));
                bone.transform.SetParent(fox.transform);
                bone.transform.localPosition = new Vector3(0f, height, 0f);
            }

            var ragdoll = SceneBuilder.Add<RagdollHelper>(fox);
            AudioClip[] clips = Enum.GetNames<AnimalSoundType>().Select(x => new AudioClip { name = x }).ToArray();
            var sounds = SceneBuilder.Add<Audioble>(fox, ("_clips", clips));
            sounds.PlayLoopedCalled += type => Console.WriteLine($"sound {type}, looped");
            sounds.PlayOneShootCalled += type => Console.WriteLine($"sound {type}, once");
            ragdoll.DieCalled += () => Console.WriteLine("dies");
            ragdoll.ResurrectCalled += () => Console.WriteLine("comes back");

            sounds.PlayLooped(AnimalSoundType.Idle);
            Print(fox);
            sounds.StopAudio();
            ragdoll.Die();
            sounds.PlayOneShoot(AnimalSoundType.Death);
            PlayerLoopRunner.Run(0.5f);
            Print(fox);
            ragdoll.Resurrect();
            sounds.PlayLooped(AnimalSoundType.Idle);
            Print(fox);
            return 0;
        }

        private static void Print(GameObject fox)
        {
            foreach (Rigidbody bone in fox.GetComponentsInChildren<Rigidbody>())
            {
                Console.WriteLine(FormattableString.Invariant($"  {bone.name} at height {bone.transform.localPosition.y:0.##}, {(bone.isKinematic ? "posed" : "limp")}"));
            }
        }
    }
}
