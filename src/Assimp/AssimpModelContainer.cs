/*
 * Holds everything created for one imported model and lets it be freed: the materials, animation
 * clips and textures it owns, plus maps from node names to objects and from objects to mesh
 * indices. Each instance registers itself in a static list on Awake and leaves it on OnDestroy, so
 * UnloadAll can reach every live model.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assimp
{
	public class AssimpModelContainer : MonoBehaviour
	{
		public Material[]							Materials;
		public Dictionary<string, GameObject>		Objects = new Dictionary<string, GameObject>();
		/// <summary>
		/// Keys are objects whose node has meshes, and values are that node's mesh indices into the
		/// scene.
		/// </summary>
		public Dictionary<GameObject, List<uint>>	Renderers = new Dictionary<GameObject, List<uint>>();
		public List<AnimationClip>					AnimationClips = new List<AnimationClip>();
		public List<KeyValuePair<string, Texture>>	Textures = new List<KeyValuePair<string, Texture>>();
		public string								ModelPath;
		public List<string>							ExternalTexturePaths = new List<string>();

		private static List<AssimpModelContainer> _containers = new List<AssimpModelContainer>();

		private void Awake()
		{
			_containers.Add(this);
		}

		public void Unload()
		{
			if (Materials != null)
			{
				foreach (Material material in Materials)
				{
					if (material)
					{
						Destroy(material);
					}
				}

				// Each field is set to null after its contents are destroyed, so a second Unload
				// does nothing.
				Materials = null;
			}

			if (AnimationClips != null)
			{
				foreach (AnimationClip animationClip in AnimationClips)
				{
					if (animationClip)
					{
						Destroy(animationClip);
					}
				}

				AnimationClips = null;
			}

			if (Textures != null)
			{
				foreach (KeyValuePair<string, Texture> texture in Textures)
				{
					if (texture.Value)
					{
						Destroy(texture.Value);
					}
				}

				Textures = null;
			}
		}

		public static void UnloadAll()
		{
			if (_containers == null || _containers.Count == 0)
				return;

			foreach (var container in _containers)
			{
				if(container)
					container.Unload();
			}

			// Unloaded containers stay in the scene but are no longer tracked, so a later
			// UnloadAll skips them.
			_containers.Clear();
		}

		private void OnDestroy()
		{
			_containers.Remove(this);
		}
	}
}
