/*
 * Attaches renderers to the game objects in container.Renderers, each of which is paired with a
 * list of scene mesh indices. For each object, the listed Assimp meshes are merged into one Unity
 * mesh with one submesh per source mesh. Materials are taken from container.Materials in the same
 * order, so materials must be imported first. When the first mesh has bones and every vertex ends
 * up weighted, a SkinnedMeshRenderer is built with bone transforms found in container.Objects;
 * otherwise a MeshFilter and MeshRenderer are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Unity.Collections;
using UnityEngine;
using UnityEngine.Rendering;

namespace Assimp
{
    public static class RendererImporter
    {
        public static void Import(AssimpModelContainer container, aiScene scene)
        {
            foreach (var pair in container.Renderers)
            {
                AddRenderer(pair.Key, pair.Value, container, scene);
            }
        }

        /// <summary>
        /// Same as Import, but awaits a new task from skipFrameTask after each object.
        /// </summary>
        public static async Task ImportAsync(AssimpModelContainer container, aiScene scene, Func<Task> skipFrameTask)
        {
            foreach (var pair in container.Renderers)
            {
                AddRenderer(pair.Key, pair.Value, container, scene);

                await skipFrameTask();
            }
        }

        /// <summary>
        /// Material i pairs with submesh i, because CreateMesh builds the submeshes in the same
        /// order as meshes.
        /// </summary>
        private static void AddMeshRenderer(GameObject gameObject, List<uint> meshes, AssimpModelContainer container,
            aiScene scene, Mesh targetMesh)
        {
            var meshFilter = gameObject.AddComponent<MeshFilter>();
            meshFilter.mesh = targetMesh;
            var renderer = gameObject.AddComponent<MeshRenderer>();
            var renderers = new Material[meshes.Count];

            for (int i = 0; i < meshes.Count; i++)
            {
                var index = meshes[i];
                var mesh = scene.Meshes[(int)index];
                renderers[i] = container.Materials[mesh.MaterialIndex];
            }

            renderer.materials = renderers;
        }

        private static SkinnedMeshRenderer AddSkinnedMeshRenderer(GameObject gameObject, List<uint> meshes,
            AssimpModelContainer container,
            aiScene scene)
        {
            var renderer = gameObject.AddComponent<SkinnedMeshRenderer>();
            // Skinning and bounds keep updating while the renderer is off screen.
            renderer.updateWhenOffscreen = true;
            var renderers = new Material[meshes.Count];

            for (int i = 0; i < meshes.Count; i++)
            {
                var index = meshes[i];
                var mesh = scene.Meshes[(int)index];
                renderers[i] = container.Materials[mesh.MaterialIndex];
            }

            renderer.materials = renderers;

            return renderer;
        }

        /// <summary>
        /// meshes must not be empty, because its first entry decides whether skinning is attempted.
        /// </summary>
        private static void AddRenderer(GameObject targetGameObject, List<uint> meshes, AssimpModelContainer container,
            aiScene scene)
        {
            var mesh = CreateMesh(meshes, scene);

            var firstMesh = scene.Meshes[(int)meshes[0]];

            if (firstMesh.Bones != null)
            {
                var attachedToBoneVertices = new AttachedToBoneVertex[mesh.vertices.Length];
                var aiBones = new Transform[firstMesh.Bones.Count];
                Transform rootBone = null;
                var bindPoses = new Matrix4x4[firstMesh.Bones.Count];
                // Bone weights use merged vertex indices: each mesh's VertexId is shifted by the
                // vertex counts of the meshes before it, matching how CreateMesh concatenates
                // them. For example, after a first mesh of 100 vertices, vertex 5 of the second
                // mesh becomes 105.
                int vertexIndexOffset = 0;
                for (int i = 0; i < meshes.Count; i++)
                {
                    var meshIndex = meshes[i];
                    var meshInstance = scene.Meshes[(int)meshIndex];
                    for (int j = 0; meshInstance.Bones != null && j < meshInstance.Bones.Count; j++)
                    {
                        var aiBone = meshInstance.Bones[j];

                        if (aiBone.Weights != null)
                        {
                            foreach (var vertexWeight in aiBone.Weights)
                            {
                                // Negligible weights are dropped. After each add the list is
                                // sorted again, heaviest first, which is the order
                                // Mesh.SetBoneWeights expects.
                                if (vertexWeight.Weight > Mathf.Epsilon)
                                {
                                    var newIndex = vertexWeight.VertexId + vertexIndexOffset;
                                    if (attachedToBoneVertices[newIndex] == null)
                                    {
                                        attachedToBoneVertices[newIndex] = new AttachedToBoneVertex();
                                    }

                                    attachedToBoneVertices[newIndex].BonesWeight
                                        .Add(new BoneWeight1() { boneIndex = j, weight = vertexWeight.Weight });
                                    attachedToBoneVertices[newIndex].BonesWeight.Sort((a, b) =>
                                        b.weight < a.weight ? -1 : 1);
                                }
                            }
                        }

                        // Bone index j is local to each mesh, but transforms and bind poses are
                        // taken only from the first mesh, so weights from later meshes use the
                        // first mesh's bone order. The root bone is the matched bone with the
                        // smallest GetDepthIndex. A bone name with no entry in container.Objects
                        // leaves its slot null.
                        if (i == 0 && container.Objects.TryGetValue(aiBone.Name, out var boneTargetObject))
                        {
                            if (!rootBone || rootBone.GetDepthIndex() > boneTargetObject.transform.GetDepthIndex())
                            {
                                rootBone = boneTargetObject.transform;
                            }

                            aiBones[j] = boneTargetObject.transform;
                        }

                        // Bind poses, like the bone transforms, come from the first mesh alone.
                        if (i == 0)
                        {
                            bindPoses[j] = LeftHandedSystem.GetMatrix(aiBone.OffsetMatrix);
                        }
                    }

                    vertexIndexOffset += meshInstance.Vertices.Count;
                }

                // If any vertex received no weight, skinning is abandoned and the merged mesh is
                // drawn unskinned.
                if (attachedToBoneVertices.Any(a => a == null))
                {
                    AddMeshRenderer(targetGameObject, meshes, container, scene, mesh);

                    return;
                }

                // bones is the flattened weight list and perVertex holds each vertex's weight
                // count as a byte, both in vertex order; SetBoneWeights pairs these two arrays.
                var bones = attachedToBoneVertices.SelectMany(a => a == null ? null : a.BonesWeight);
                var renderer = AddSkinnedMeshRenderer(targetGameObject, meshes, container, scene);
                var perVertex = attachedToBoneVertices.Select(a => (byte)(a != null ? a.BonesWeight.Count : 0));

                // These Temp native arrays are released right after the mesh has taken their data.
                var nativeBones = new NativeArray<BoneWeight1>(bones.ToArray(), Allocator.Temp);
                var nativeNumberOfBones = new NativeArray<byte>(perVertex.ToArray(), Allocator.Temp);

                mesh.SetBoneWeights(nativeNumberOfBones, nativeBones);
                mesh.bindposes = bindPoses;
                nativeBones.Dispose();
                nativeNumberOfBones.Dispose();
                renderer.bones = aiBones;
                renderer.rootBone = rootBone;
                renderer.sharedMesh = mesh;
            }
            else
            {
                AddMeshRenderer(targetGameObject, meshes, container, scene, mesh);
            }
        }

        /// <summary>
        /// Merges the listed scene meshes into one Unity mesh with 32-bit indices, so it can exceed
        /// 65535 vertices. Normals, UVs and colours are applied only when every source mesh has
        /// them, since a partial list would not match the vertex count. The mesh ends up with the
        /// last source mesh's name.
        /// </summary>
        private static Mesh CreateMesh(List<uint> meshes, aiScene scene)
        {
            var mesh = new Mesh();
            mesh.indexFormat = IndexFormat.UInt32;

            List<Vector3> vertices = new();
            List<Vector3> normals = new();
            List<Vector3> uvs = new();
            List<Color> colours = new();
            List<List<int>> indices = new();
            mesh.subMeshCount = meshes.Count;

            bool missingNormals = false;
            bool missingUvs = false;
            bool missingColors = false;

            var ignoredColorVerts = 0;

            for (int j = 0; j < meshes.Count; j++)
            {
                var index = meshes[j];
                var meshInstance = scene.Meshes[(int)index];
                mesh.name = meshInstance.Name;

                int indexOffset = vertices.Count;
                vertices.AddRange(meshInstance.Vertices.Select(a => LeftHandedSystem.GetVector3(a)));
                if (meshInstance.Normals != null)
                {
                    normals.AddRange(meshInstance.Normals.Select(a => LeftHandedSystem.GetVector3(a)));
                }
                else
                {
                    missingNormals = true;
                }

                var colors = meshInstance.GetColors(0);

                if (colors != null)
                {
                    foreach (var color in colors)
                    {
                        colours.Add(color);

                        // All-zero colours are counted, and if every colour is all zeros the
                        // colour channel is left out entirely.
                        var isInvalidCol = (color.r == 0 && color.g == 0 && color.b == 0 && color.a == 0);

                        if (isInvalidCol)
                        {
                            ignoredColorVerts++;
                        }
                    }
                }
                else
                {
                    missingColors = true;
                }

                var localUvs = meshInstance.GetUV(0);

                // UVs come from channel 0 and are kept as three-component vectors.
                missingUvs |= localUvs == null;

                if (localUvs != null)
                {
                    uvs.AddRange(meshInstance.GetUV(0));
                }

                // Face indices are shifted by the vertices already added: if the first mesh had 4
                // vertices, index 0 of the second becomes 4. Each source mesh becomes one submesh
                // drawn as triangles.
                indices.Add(meshInstance.Faces.SelectMany(face => face.Indices.Select(index => index + indexOffset))
                    .ToList());
            }

            mesh.SetVertices(vertices);

            if (!missingNormals)
            {
                mesh.SetNormals(normals);
            }

            if (!missingUvs)
            {
                mesh.SetUVs(0, uvs);
            }

            if (!missingColors)
            {
                if (ignoredColorVerts != colours.Count)
                {
                    mesh.SetColors(colours);
                }
            }
            for (var subMeshIndex = 0; subMeshIndex < indices.Count; subMeshIndex++)
            {
                var subMesh = indices[subMeshIndex];
                mesh.SetIndices(subMesh, MeshTopology.Triangles, subMeshIndex);
            }

            mesh.subMeshCount = indices.Count;

            // When source normals are incomplete, normals are computed from the triangles, then
            // tangents from those normals and the UVs.
            if (missingNormals)
            {
                mesh.RecalculateNormals();
                mesh.RecalculateTangents();
            }

            return mesh;
        }
    }
}
