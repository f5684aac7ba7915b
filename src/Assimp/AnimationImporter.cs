/*
 * Turns each animation of an imported scene into a legacy AnimationClip on the model's Animation
 * component, with Transform curves for each channel whose node name matches an entry in
 * model.Objects. Import and ImportAsync run the same steps for each clip; the async form awaits
 * the caller's skipFrameTask after each clip so the work is spread over frames. Each Process
 * method builds curves from one key list and attaches them only when the keys actually change, so
 * static channels add no curves. Both entry points need HierarchyImporter to have filled
 * model.Objects first.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Assimp
{
	public static class AnimationImporter
	{
		public static void Import(AssimpModelContainer model, aiScene sceneObject)
		{
			// A scene without animations gets no Animation component at all.
			if (sceneObject.Animations == null)
				return;

			// Autoplay is off, so no clip runs until the caller plays one.
			var animation = model.gameObject.AddComponent<Animation>();
				animation.playAutomatically = false;

			foreach (var aiAnimation in sceneObject.Animations)
			{
				var animationClip = new AnimationClip();
					animationClip.name = aiAnimation.Name;
					// Legacy is set because the clips are played by the legacy Animation component
					// rather than an Animator.
					animationClip.legacy = true;

				foreach (var aiAnimationChannel in aiAnimation.Channels)
				{
					// Channels are matched to objects by node name, and a channel with no match is
					// skipped. HierarchyImporter stores later objects with a repeated name under
					// suffixed keys, so the channel drives the first object registered with that
					// name.
					if (model.Objects.TryGetValue(aiAnimationChannel.Name, out var target))
					{
						// SetCurve expects a path relative to the object holding the Animation
						// component, which is why the path is taken from the model's transform.
						string path = target.transform.GetPath(model.transform, true);

						ProcessLocalPosition(aiAnimationChannel, aiAnimation, animationClip, path);
						ProcessLocalRotation(aiAnimationChannel, aiAnimation, animationClip, path);
						ProcessLocalScale(aiAnimationChannel, aiAnimation, animationClip, path);
					}
				}

				// The first clip added becomes the default clip played by Animation.Play().
				if (!animation.clip)
					animation.clip = animationClip;

				// This runs after all curves are set because it rewrites the rotation keys already
				// in the clip, so that consecutive quaternions take the short way round.
				animationClip.EnsureQuaternionContinuity();

				animation.AddClip(animationClip, animationClip.name);
				model.AnimationClips.Add(animationClip);
			}
		}

		public static async Task ImportAsync(AssimpModelContainer model, aiScene sceneObject, System.Func<Task> skipFrameTask)
		{
			if (sceneObject.Animations == null)
				return;

			var animation = model.gameObject.AddComponent<Animation>();
			animation.playAutomatically = false;

			foreach (var aiAnimation in sceneObject.Animations)
			{
				var animationClip = new AnimationClip();
				animationClip.name = aiAnimation.Name;
				animationClip.legacy = true;

				foreach (var aiAnimationChannel in aiAnimation.Channels)
				{
					if (model.Objects.TryGetValue(aiAnimationChannel.Name, out var target))
					{
						string path = target.transform.GetPath(model.transform, true);

						ProcessLocalPosition(aiAnimationChannel, aiAnimation, animationClip, path);
						ProcessLocalRotation(aiAnimationChannel, aiAnimation, animationClip, path);
						ProcessLocalScale(aiAnimationChannel, aiAnimation, animationClip, path);
					}
				}

				if (!animation.clip)
					animation.clip = animationClip;

				animationClip.EnsureQuaternionContinuity();
				animation.AddClip(animationClip, animationClip.name);
				model.AnimationClips.Add(animationClip);

				// Yields after each whole clip, not after each channel, so one large clip still
				// runs within a single frame.
				await skipFrameTask();
			}
		}

		private static void ProcessLocalScale(aiNodeAnim aiAnimationChannel, aiAnimation aiAnimation, AnimationClip animationClip, string path)
		{
			// Despite its name, this flag stays true only while every key equals the first one;
			// the curves are attached only once it becomes false.
			bool haveAnyKeys = true;
			Vector3 initialValue = LeftHandedSystem.GetVector3(aiAnimationChannel.ScaleKeys.FirstOrDefault().Value);
			AnimationCurve curveX = new AnimationCurve();
			AnimationCurve curveY = new AnimationCurve();
			AnimationCurve curveZ = new AnimationCurve();
			foreach (var key in aiAnimationChannel.ScaleKeys)
			{
				Vector3 value = key.Value;
				if (Vector3.Distance(initialValue, value) > Mathf.Epsilon)
				{
					haveAnyKeys = false;
				}

				// Key times are in ticks, and dividing by TicksPerSecond gives seconds: a key at
				// tick 48 with 24 ticks per second lands at 2 s.
				float time = (float)(key.Time / aiAnimation.TicksPerSecond);
				curveX.AddKey(time, value.x);
				curveY.AddKey(time, value.y);
				curveZ.AddKey(time, value.z);
			}
			if (!haveAnyKeys)
			{
				animationClip.SetCurve(path, typeof(Transform), "localScale.x", curveX);
				animationClip.SetCurve(path, typeof(Transform), "localScale.y", curveY);
				animationClip.SetCurve(path, typeof(Transform), "localScale.z", curveZ);
			}
		}

		private static void ProcessLocalRotation(aiNodeAnim aiAnimationChannel, aiAnimation aiAnimation, AnimationClip animationClip, string path)
		{
			bool haveAnyKeys = true;
			// Rotations are compared by angle rather than component by component, so q and -q,
			// which are the same rotation, count as unchanged.
			Quaternion initialValue = LeftHandedSystem.GetQuaternion(aiAnimationChannel.RotationKeys.FirstOrDefault().Value);
			AnimationCurve curveX = new AnimationCurve();
			AnimationCurve curveY = new AnimationCurve();
			AnimationCurve curveZ = new AnimationCurve();
			AnimationCurve curveW = new AnimationCurve();
			foreach (var key in aiAnimationChannel.RotationKeys)
			{
				Quaternion value = LeftHandedSystem.GetQuaternion(key.Value);
				if (Quaternion.Angle(value, initialValue) > Mathf.Epsilon)
				{
					haveAnyKeys = false;
				}

				float time = (float)(key.Time / aiAnimation.TicksPerSecond);
				curveX.AddKey(time, value.x);
				curveY.AddKey(time, value.y);
				curveZ.AddKey(time, value.z);
				curveW.AddKey(time, value.w);
			}
			if (!haveAnyKeys)
			{
				animationClip.SetCurve(path, typeof(Transform), "localRotation.x", curveX);
				animationClip.SetCurve(path, typeof(Transform), "localRotation.y", curveY);
				animationClip.SetCurve(path, typeof(Transform), "localRotation.z", curveZ);
				animationClip.SetCurve(path, typeof(Transform), "localRotation.w", curveW);
			}
		}

		private static void ProcessLocalPosition(aiNodeAnim aiAnimationChannel, aiAnimation aiAnimation, AnimationClip animationClip, string path)
		{
			bool haveAnyKeys = true;
			Vector3 initialValue = LeftHandedSystem.GetVector3(aiAnimationChannel.PositionKeys.FirstOrDefault().Value);
			AnimationCurve curveX = new AnimationCurve();
			AnimationCurve curveY = new AnimationCurve();
			AnimationCurve curveZ = new AnimationCurve();
			foreach (var key in aiAnimationChannel.PositionKeys)
			{
				Vector3 value = LeftHandedSystem.GetVector3(key.Value);
				// Mathf.Epsilon is the smallest positive float, so any nonzero distance from the
				// first key counts as motion.
				if (Vector3.Distance(initialValue, value) > Mathf.Epsilon)
				{
					haveAnyKeys = false;
				}

				float time = (float)(key.Time / aiAnimation.TicksPerSecond);
				curveX.AddKey(time, value.x);
				curveY.AddKey(time, value.y);
				curveZ.AddKey(time, value.z);
			}
			if (!haveAnyKeys)
			{
				animationClip.SetCurve(path, typeof(Transform), "localPosition.x", curveX);
				animationClip.SetCurve(path, typeof(Transform), "localPosition.y", curveY);
				animationClip.SetCurve(path, typeof(Transform), "localPosition.z", curveZ);
			}
		}
	}
}
