/*
 * Rebuilds the scene's node tree as GameObjects under the container, converting each node matrix
 * with LeftHandedSystem into a local position, rotation and scale. Each created object, and the
 * object standing for the root, is registered in container.Objects by node name, and nodes with
 * meshes are listed in container.Renderers with their mesh indices. When the root node has
 * children, its own matrix is folded into each first-level child instead of being applied to the
 * root object.
 */
using System;
using UnityEngine;

namespace Assimp
{
	public static class HierarchyImporter
	{
		public static void Import(AssimpModelContainer container, aiScene scene)
		{
			if (!scene.RootNode.HasValue)
				return;

			Transform root = container.transform;

			// A root that carries meshes gets its own child object so its renderer does not sit on
			// the container; otherwise the container itself stands for the root node.
			if (scene.RootNode.Value.MeshesIndices != null)
			{
				GameObject rootObject = new GameObject(scene.RootNode.Value.Name) { transform = { parent = container.transform, localPosition = Vector3.zero, localRotation = Quaternion.identity, localScale = Vector3.one } };
				root = rootObject.transform;
			}

			// Passing root.parent keeps the root under its current parent. isRoot is true whenever
			// the root has children, which resets the root's transform to identity.
			SetupObject(container, root.parent, root.gameObject, scene.RootNode.Value, scene.RootNode.Value.Children != null, Matrix4x4.identity);

			CreateRootHierarchy(container, root, scene);
		}

		private static void CreateRootHierarchy(AssimpModelContainer container, Transform parent, aiScene scene)
		{
			if (scene.RootNode?.Children == null)
				return;

			foreach (var node in scene.RootNode?.Children)
			{
				var nodeObject = new GameObject(node.Name);
				// The root matrix is multiplied on the left of each child's matrix, so the root's
				// transform is folded into the first level only.
				SetupObject(container, parent.transform, nodeObject, node, false, LeftHandedSystem.GetMatrix(scene.RootNode.Value.Transform));
				CreateObjectHierarchy(container, nodeObject.transform, node);
			}
		}

		private static void CreateObjectHierarchy(AssimpModelContainer container, Transform parent, aiNode? node)
		{
			if (node?.Children == null)
				return;

			foreach (var child in node.Value.Children)
			{
				var childObject = new GameObject(child.Name);
				SetupObject(container, parent.transform, childObject, child, false, Matrix4x4.identity);
				CreateObjectHierarchy(container, childObject.transform, child);
			}
		}

		private static void SetupObject(AssimpModelContainer container, Transform parent, GameObject targetObject, aiNode node, bool isRoot, Matrix4x4 offset)
		{
			targetObject.transform.parent = parent;

			if (!isRoot)
			{
				// The offset multiplies on the left, so it acts in the parent's space: identity
				// for deeper levels and the root's matrix for the first level.
				Matrix4x4 matrix = offset * LeftHandedSystem.GetMatrix(node.Transform);

				targetObject.transform.localPosition = matrix.GetPosition();
				targetObject.transform.localRotation = matrix.rotation;
				// A Transform cannot hold shear, so for a sheared matrix lossyScale is only an
				// approximation.
				targetObject.transform.localScale = matrix.lossyScale;
			}
			else
			{
				targetObject.transform.localPosition = Vector3.zero;
				targetObject.transform.localRotation = Quaternion.identity;
				targetObject.transform.localScale = Vector3.one;
			}

			// A repeated node name is stored under the name plus a fresh GUID, so Add never throws
			// on duplicates; lookups by the plain name find the first object registered.
			string key = container.Objects.ContainsKey(node.Name) ? $"{node.Name}_{Guid.NewGuid()}" : node.Name;

			container.Objects.Add(key, targetObject);

			if (node.MeshesIndices != null)
				container.Renderers.Add(targetObject.gameObject, node.MeshesIndices);
		}
	}
}
