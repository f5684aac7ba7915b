using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Assimp;
using UnityEngine;
using Xunit;

namespace PlatformTests.ModelImport
{
    public class AssimpImporterTests : IDisposable
    {
        /// <summary>
        /// The Box quad of four vertices becomes two triangles, six indices; Tri stays one triangle
        /// of three vertices.
        /// </summary>
        private const string Obj = "mtllib model.mtl\no Box\nv 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\nusemtl Red\nf 1 2 3 4\n"
            + "o Tri\nv 0 0 1\nv 1 0 1\nv 0 1 1\nusemtl Blue\nf 5 6 7\n";
        /// <summary>
        /// Blue's d 0.5 is its opacity, so its colour gets alpha 0.5 and the test expects the
        /// transparent queue 3000 without depth writes.
        /// </summary>
        private const string Mtl = "newmtl Red\nKd 1 0 0\nnewmtl Blue\nKd 0 0 1\nd 0.5\n";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test writes into its own folder,
        /// removed in Dispose.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("assimp").FullName;

        public AssimpImporterTests()
        {
            PlayerLoopRunner.Reset();
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void LoadBuildsObjObjectsWithMeshesAndMaterials()
        {
            // The obj names model.mtl on its mtllib line, so the material file must be in place
            // before the load.
            File.WriteAllText(Path.Combine(_dir, "model.mtl"), Mtl);
            var container = AssimpImporter.Load(Write("model.obj", Obj));

            Assert.Equal("model", container.name);
            var box = container.Objects["Box"];
            Assert.Same(container.transform, box.transform.parent);
            var mesh = box.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(4, mesh.vertexCount);
            Assert.Equal(6, mesh.triangles.Length);
            // X is mirrored: the corner (1, 1, 0) becomes (-1, 1, 0), the bounds run from x -1 to
            // 0 with centre -0.5, and a normal along Z is unchanged.
            Assert.Contains(new Vector3(-1f, 1f, 0f), mesh.vertices);
            Assert.Equal(Vector3.forward, mesh.normals[0]);
            Assert.Equal(new Bounds(new Vector3(-0.5f, 0.5f, 0f), new Vector3(1f, 1f, 0f)), mesh.bounds);
            var red = box.GetComponent<MeshRenderer>().sharedMaterials.Single();
            Assert.Equal("Red", red.name);
            Assert.Equal(Color.red, red.color);

            var blue = container.Objects["Tri"].GetComponent<MeshRenderer>().sharedMaterial;
            Assert.Equal(3, container.Objects["Tri"].GetComponent<MeshFilter>().sharedMesh.vertexCount);
            Assert.Equal(new Color(0f, 0f, 1f, 0.5f), blue.color);
            Assert.Equal(3000, blue.renderQueue);
            Assert.Equal(0f, blue.GetFloat("_ZWrite"));
        }

        [Fact]
        public void ARootsTurnIsFoldedIntoItsChildsPosition()
        {
            var container = AssimpImporter.Load(Write("turned.gltf", "{\"asset\":{\"version\":\"2.0\"},\"scene\":0,\"scenes\":[{\"nodes\":[0]}],"
                + "\"nodes\":[{\"name\":\"Body\",\"translation\":[1,0,0],\"rotation\":[0,0,0.70710677,0.70710677],\"children\":[1]},{\"name\":\"Arm\",\"translation\":[0,2,0]}]}"));

            // A quarter turn about Z takes the Arm from (1, 2, 0) to (-1, 0, 0); X is mirrored.
            Assert.True(Vector3.Distance(new Vector3(1f, 0f, 0f), container.Objects["Arm"].transform.localPosition) < 1e-4f);
        }

        [Fact]
        public async Task LoadAsyncBuildsGltfHierarchyAndClip()
        {
            var parent = new GameObject("Parent").transform;
            int frames = 0;
            // The callback counts the frames the load yields to; at least three are expected.
            var container = await AssimpImporter.LoadAsync(Write("anim.gltf", Gltf()), () => { frames++; return Task.CompletedTask; }, parent);

            Assert.Same(parent, container.transform.parent);
            // The root node Body becomes the container's own game object, not a child of it.
            Assert.Same(container.gameObject, container.Objects["Body"]);
            var arm = container.Objects["Arm"].transform;
            Assert.Same(container.transform, arm.parent);
            // The root's offset is folded into its children; X is mirrored into the engine's space.
            Assert.Equal(new Vector3(-1f, 2f, 0f), arm.localPosition);
            var skin = arm.GetComponent<MeshRenderer>().sharedMaterial;
            Assert.Equal("Skin", skin.name);
            Assert.Equal(new Color(0.5f, 0.25f, 1f, 1f), skin.color);
            Assert.Equal(0.2f, skin.GetFloat("_Metallic"), 4);
            Assert.True(frames >= 3);

            var clip = container.AnimationClips.Single();
            var animation = container.GetComponent<Animation>();
            Assert.Equal("Wave", clip.name);
            Assert.Same(clip, animation.clip);
            Assert.Same(clip, animation.GetClip("Wave"));
            Assert.False(animation.playAutomatically);
            // One second is the last key time of the Wave sampler's input.
            Assert.Equal(1f, clip.length, 3);
            clip.SampleAnimation(container.gameObject, 1f);
            // Mirroring X reverses the sense of turns about Z, so the file's quarter turn ends at
            // -90 degrees.
            Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 0f, -90f), arm.localRotation) < 0.01f);
        }

        [Fact]
        public void MissingFileReturnsNullAndLeavesNoLogStream()
        {
            var warnings = new List<string>();
            Action<LogType, string> listen = (type, text) => warnings.Add(text);
            // Debug.LogReceived is static, so the handler is removed in finally even when an
            // assertion fails.
            Debug.LogReceived += listen;
            try
            {
                string missing = Path.Combine(_dir, "missing.obj");
                Assert.Null(AssimpImporter.Load(missing));
                Assert.Contains(warnings, w => w.Contains("Unable to open file") && w.Contains(missing));

                // A native error after the load reaches no callback.
                warnings.Clear();
                var properties = global::Assimp.Assimp.aiCreatePropertyStore();
                Assert.Equal(IntPtr.Zero, global::Assimp.Assimp.aiImportFileExWithProperties(missing, 0, IntPtr.Zero, properties));
                global::Assimp.Assimp.aiReleasePropertyStore(properties);
                Assert.Empty(warnings);
            }
            finally
            {
                Debug.LogReceived -= listen;
            }
        }

        [Fact]
        public void UnloadDestroysImportedAssetsAndUnloadAllReachesEveryContainer()
        {
            File.WriteAllText(Path.Combine(_dir, "model.mtl"), Mtl);
            var first = AssimpImporter.Load(Write("model.obj", Obj));
            var second = AssimpImporter.Load(Write("anim.gltf", Gltf()));
            var material = first.Materials[0];
            var clip = second.AnimationClips[0];

            first.Unload();
            // A second Unload must pass quietly.
            first.Unload();
            Assert.Null(first.Materials);
            Assert.Null(first.AnimationClips);
            Assert.Null(first.Textures);
            // UnloadAll also reaches second, which was never unloaded itself.
            AssimpModelContainer.UnloadAll();
            Assert.Null(second.Materials);
            // Unity destroys objects at the end of the frame, so one step runs before the assets
            // compare equal to null.
            PlayerLoopRunner.Step();

            Assert.True(material == null);
            Assert.True(clip == null);
            // Only the imported assets go; the game objects stay.
            Assert.True(first.Objects["Box"] != null);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Body (at x 1) holds Arm (at y 2, one triangle, material Skin); clip Wave turns Arm 90 degrees about Z in 1 s.</summary>
        private static string Gltf()
        {
            // Three positions (9 floats, 36 bytes), the key times 0 and 1 (8 bytes at 36), and two
            // rotations, identity then a quarter turn about Z (32 bytes at 44): 76 bytes in all.
            var floats = new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0.70710677f, 0.70710677f };
            var data = Convert.ToBase64String(floats.SelectMany(BitConverter.GetBytes).ToArray());
            return "{\"asset\":{\"version\":\"2.0\"},\"scene\":0,\"scenes\":[{\"nodes\":[0]}],"
                + "\"nodes\":[{\"name\":\"Body\",\"translation\":[1,0,0],\"children\":[1]},{\"name\":\"Arm\",\"translation\":[0,2,0],\"mesh\":0}],"
                + "\"meshes\":[{\"primitives\":[{\"attributes\":{\"POSITION\":0},\"material\":0}]}],"
                + "\"materials\":[{\"name\":\"Skin\",\"pbrMetallicRoughness\":{\"baseColorFactor\":[0.5,0.25,1,1],\"metallicFactor\":0.2}}],"
                + "\"animations\":[{\"name\":\"Wave\",\"samplers\":[{\"input\":1,\"output\":2}],\"channels\":[{\"sampler\":0,\"target\":{\"node\":1,\"path\":\"rotation\"}}]}],"
                + "\"buffers\":[{\"byteLength\":76,\"uri\":\"data:application/octet-stream;base64," + data + "\"}],"
                + "\"bufferViews\":[{\"buffer\":0,\"byteLength\":36},{\"buffer\":0,\"byteOffset\":36,\"byteLength\":8},{\"buffer\":0,\"byteOffset\":44,\"byteLength\":32}],"
                + "\"accessors\":[{\"bufferView\":0,\"componentType\":5126,\"count\":3,\"type\":\"VEC3\",\"min\":[0,0,0],\"max\":[1,1,0]},"
                + "{\"bufferView\":1,\"componentType\":5126,\"count\":2,\"type\":\"SCALAR\",\"min\":[0],\"max\":[1]},"
                + "{\"bufferView\":2,\"componentType\":5126,\"count\":2,\"type\":\"VEC4\"}]}";
        }
    }
}
