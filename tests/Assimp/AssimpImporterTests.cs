/*
 * Tests that AssimpImporter turns OBJ, glTF and COLLADA text, written into a per-test temporary
 * folder, into a container GameObject whose named Objects, Materials, Textures and AnimationClips
 * match the source, with X mirrored into the engine's space. Each test builds its model inline,
 * loads it with Load or LoadAsync, and checks the resulting transforms, meshes, materials,
 * skinning or clips. Other tests check that a missing file gives null plus a warning, and that
 * Unload and UnloadAll release the imported assets once the next frame is stepped. The constructor
 * and Dispose bracket every test, so tests share no frames and no files.
 */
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
        /// Two OBJ objects: Box is a unit quad in the z = 0 plane using Red, and Tri is a triangle
        /// at z = 1 using Blue; face indices are global, so 5 6 7 refer to Tri's own three
        /// vertices.
        /// </summary>
        private const string Obj = "mtllib model.mtl\no Box\nv 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\nusemtl Red\nf 1 2 3 4\n"
            + "o Tri\nv 0 0 1\nv 1 0 1\nv 0 1 1\nusemtl Blue\nf 5 6 7\n";
        /// <summary>
        /// Blue's d 0.5 is the MTL opacity, which the first test expects to come out as alpha 0.5
        /// with transparent render settings.
        /// </summary>
        private const string Mtl = "newmtl Red\nKd 1 0 0\nnewmtl Blue\nKd 0 0 1\nd 0.5\n";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own uniquely named
        /// folder and files with the same name never collide.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("assimp").FullName;

        public AssimpImporterTests()
        {
            // Resets the frame loop so deferred work queued by an earlier test is not run by this
            // test's Step calls.
            PlayerLoopRunner.Reset();
        }

        public void Dispose()
        {
            // Recursive, because tests leave several model files behind; xUnit calls this after
            // every test.
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void LoadBuildsObjObjectsWithMeshesAndMaterials()
        {
            // The material file must exist before the load, because the OBJ names it through
            // mtllib model.mtl, resolved beside the OBJ.
            File.WriteAllText(Path.Combine(_dir, "model.mtl"), Mtl);
            var container = AssimpImporter.Load(Write("model.obj", Obj));

            // The container is named after the file without its extension.
            Assert.Equal("model", container.name);
            var box = container.Objects["Box"];
            Assert.Same(container.transform, box.transform.parent);
            var mesh = box.GetComponent<MeshFilter>().sharedMesh;
            // The quad keeps its 4 vertices and is split into two triangles, giving 6 indices.
            Assert.Equal(4, mesh.vertexCount);
            Assert.Equal(6, mesh.triangles.Length);
            // Mirroring X takes the source vertex (1, 1, 0) to (-1, 1, 0).
            Assert.Contains(new Vector3(-1f, 1f, 0f), mesh.vertices);
            Assert.Equal(Vector3.forward, mesh.normals[0]);
            // The mirrored quad spans x -1..0 and y 0..1, so its centre is (-0.5, 0.5, 0) and its
            // size (1, 1, 0).
            Assert.Equal(new Bounds(new Vector3(-0.5f, 0.5f, 0f), new Vector3(1f, 1f, 0f)), mesh.bounds);
            var red = box.GetComponent<MeshRenderer>().sharedMaterials.Single();
            Assert.Equal("Red", red.name);
            Assert.Equal(Color.red, red.color);

            var blue = container.Objects["Tri"].GetComponent<MeshRenderer>().sharedMaterial;
            Assert.Equal(3, container.Objects["Tri"].GetComponent<MeshFilter>().sharedMesh.vertexCount);
            // Kd 0 0 1 gives the blue channels, and d 0.5 becomes the alpha.
            Assert.Equal(new Color(0f, 0f, 1f, 0.5f), blue.color);
            // A queue of 3000 and ZWrite off are what the test expects for a material with alpha
            // below 1.
            Assert.Equal(3000, blue.renderQueue);
            Assert.Equal(0f, blue.GetFloat("_ZWrite"));
        }

        [Fact]
        public void ARootsTurnIsFoldedIntoItsChildsPosition()
        {
            // Body is turned 90 degrees about Z by the quaternion (x, y, z, w) = (0, 0, 0.707,
            // 0.707) and holds Arm at (0, 2, 0); neither node has a mesh.
            var container = AssimpImporter.Load(Write("turned.gltf", "{\"asset\":{\"version\":\"2.0\"},\"scene\":0,\"scenes\":[{\"nodes\":[0]}],"
                + "\"nodes\":[{\"name\":\"Body\",\"translation\":[1,0,0],\"rotation\":[0,0,0.70710677,0.70710677],\"children\":[1]},{\"name\":\"Arm\",\"translation\":[0,2,0]}]}"));

            // A quarter turn about Z takes the Arm from (1, 2, 0) to (-1, 0, 0); X is mirrored.
            Assert.True(Vector3.Distance(new Vector3(1f, 0f, 0f), container.Objects["Arm"].transform.localPosition) < 1e-4f);
        }

        /// <summary>
        /// The callback given to LoadAsync is counted on each call, so the test can check that the
        /// load yields several times instead of finishing in one go.
        /// </summary>
        [Fact]
        public async Task LoadAsyncBuildsGltfHierarchyAndClip()
        {
            var parent = new GameObject("Parent").transform;
            int frames = 0;
            // Passing a parent places the container under it.
            var container = await AssimpImporter.LoadAsync(Write("anim.gltf", Gltf()), () => { frames++; return Task.CompletedTask; }, parent);

            Assert.Same(parent, container.transform.parent);
            // glTF has a single root node here, so Body becomes the container itself, and its
            // children hang directly under the container.
            Assert.Same(container.gameObject, container.Objects["Body"]);
            var arm = container.Objects["Arm"].transform;
            Assert.Same(container.transform, arm.parent);
            // The root's offset is folded into its children; X is mirrored into the engine's space.
            Assert.Equal(new Vector3(-1f, 2f, 0f), arm.localPosition);
            var skin = arm.GetComponent<MeshRenderer>().sharedMaterial;
            Assert.Equal("Skin", skin.name);
            Assert.Equal(new Color(0.5f, 0.25f, 1f, 1f), skin.color);
            // metallicFactor 0.2 lands in _Metallic; the comparison is to 4 decimal places,
            // because the value passes through float.
            Assert.Equal(0.2f, skin.GetFloat("_Metallic"), 4);
            Assert.True(frames >= 3);

            var clip = container.AnimationClips.Single();
            var animation = container.GetComponent<Animation>();
            Assert.Equal("Wave", clip.name);
            Assert.Same(clip, animation.clip);
            Assert.Same(clip, animation.GetClip("Wave"));
            // The clip is attached to the Animation component but is expected not to start by
            // itself.
            Assert.False(animation.playAutomatically);
            Assert.Equal(1f, clip.length, 3);
            // At 1 s the sampler reaches its second key, a 90 degree turn about Z; mirroring X
            // flips the sign of a turn about Z, so the expected rotation is -90 degrees.
            clip.SampleAnimation(container.gameObject, 1f);
            Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 0f, -90f), arm.localRotation) < 0.01f);
        }

        [Fact]
        public void AMergedMeshWithMoreBonesKeepsTheFirstMeshsBindPoses()
        {
            // Body holds two skinned copies of one triangle: the first on joint J1, the second on J1 and J2.
            var container = AssimpImporter.Load(Write("skinned.dae", "<COLLADA xmlns=\"http://www.collada.org/2005/11/COLLADASchema\" version=\"1.4.1\">"
                + "<library_geometries><geometry id=\"g\"><mesh><source id=\"p\"><float_array id=\"pa\" count=\"9\">0 0 0 1 0 0 0 1 0</float_array>"
                + "<technique_common><accessor source=\"#pa\" count=\"3\" stride=\"3\"><param name=\"X\" type=\"float\"/><param name=\"Y\" type=\"float\"/><param name=\"Z\" type=\"float\"/></accessor></technique_common></source>"
                + "<vertices id=\"v\"><input semantic=\"POSITION\" source=\"#p\"/></vertices><triangles count=\"1\"><input semantic=\"VERTEX\" source=\"#v\" offset=\"0\"/><p>0 1 2</p></triangles></mesh></geometry></library_geometries>"
                + "<library_controllers>" + Skin("c1", "J1", 1, "0 0 0 0 0 0") + Skin("c2", "J1 J2", 4, "0 0 1 0 1 0") + "</library_controllers>"
                + "<library_visual_scenes><visual_scene id=\"s\"><node id=\"Body\" name=\"Body\"><instance_controller url=\"#c1\"/><instance_controller url=\"#c2\"/></node>"
                + "<node id=\"J1\" name=\"J1\" type=\"JOINT\"/><node id=\"J2\" name=\"J2\" type=\"JOINT\"/></visual_scene></library_visual_scenes>"
                + "<scene><instance_visual_scene url=\"#s\"/></scene></COLLADA>"));

            // With two instance_controllers on Body, the test expects a single SkinnedMeshRenderer
            // whose mesh holds both copies: 3 + 3 = 6 vertices.
            var renderer = container.Objects["Body"].GetComponent<SkinnedMeshRenderer>();
            // Only J1 is expected as a bone, even though the second controller also names J2.
            Assert.Same(container.Objects["J1"].transform, renderer.bones.Single());
            Assert.Equal(6, renderer.sharedMesh.vertexCount);
            // J1's inverse bind matrix in c1 moves by (1, 2, 3), in c2 by (4, 2, 3); X is mirrored into the engine's space.
            Assert.Equal(Matrix4x4.Translate(new Vector3(-1f, 2f, 3f)), renderer.sharedMesh.bindposes.Single());
        }

        [Fact]
        public void MissingFileReturnsNullAndLeavesNoLogStream()
        {
            // Collects every message sent through Debug so the importer's native log output can be
            // checked.
            var warnings = new List<string>();
            Action<LogType, string> listen = (type, text) => warnings.Add(text);
            Debug.LogReceived += listen;
            try
            {
                string missing = Path.Combine(_dir, "missing.obj");
                Assert.Null(AssimpImporter.Load(missing));
                // The native error is expected to reach Debug, carrying the full path of the file.
                Assert.Contains(warnings, w => w.Contains("Unable to open file") && w.Contains(missing));

                // A native error after the load reaches no callback.
                warnings.Clear();
                // Calls the native importer directly, outside AssimpImporter.Load, with no flags
                // and no custom file system; the property store is released afterwards.
                var properties = global::Assimp.Assimp.aiCreatePropertyStore();
                Assert.Equal(IntPtr.Zero, global::Assimp.Assimp.aiImportFileExWithProperties(missing, 0, IntPtr.Zero, properties));
                global::Assimp.Assimp.aiReleasePropertyStore(properties);
                // An empty list shows that the log stream the importer attached during Load was
                // detached again.
                Assert.Empty(warnings);
            }
            finally
            {
                // Unhooking in finally keeps the listener from collecting messages in later tests,
                // even when an assertion fails.
                Debug.LogReceived -= listen;
            }
        }

        [Fact]
        public void UnloadDestroysImportedAssetsAndUnloadAllReachesEveryContainer()
        {
            File.WriteAllText(Path.Combine(_dir, "model.mtl"), Mtl);
            // Two containers are loaded, so UnloadAll can be seen to reach one that was never
            // unloaded by hand.
            var first = AssimpImporter.Load(Write("model.obj", Obj));
            var second = AssimpImporter.Load(Write("anim.gltf", Gltf()));
            // References are kept, so the test can check after Unload that the assets themselves
            // were destroyed and not just dropped from the lists.
            var material = first.Materials[0];
            var clip = second.AnimationClips[0];

            first.Unload();
            // A second Unload on the same container must not throw.
            first.Unload();
            Assert.Null(first.Materials);
            Assert.Null(first.AnimationClips);
            Assert.Null(first.Textures);
            AssimpModelContainer.UnloadAll();
            Assert.Null(second.Materials);
            // Destruction is deferred until a frame runs, so one Step is needed before the
            // destroyed checks.
            PlayerLoopRunner.Step();

            // The engine's == null is true for a destroyed object, even though the reference is
            // still held.
            Assert.True(material == null);
            Assert.True(clip == null);
            // Unload destroys assets but not the hierarchy, so Box's GameObject survives.
            Assert.True(first.Objects["Box"] != null);
        }

        /// <summary>
        /// Writes the text into this test's folder and returns the full path to pass to the
        /// importer.
        /// </summary>
        private string Write(string name, string text)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A skin of geometry g on the named joints, each vertex on one joint (v pairs joint and weight index; weight 0 is 1);
        /// joint k's inverse bind matrix is a move by (move + k, 2, 3), k counting the joints from 0.</summary>
        private static string Skin(string id, string joints, int move, string v)
        {
            // Joint names are split on single spaces, so "J1 J2" gives two joints with indices 0
            // and 1.
            var names = joints.Split(' ');
            // Each matrix is written row by row with the translation in the last column; with move
            // 4, J1 gets x 4 and J2 gets x 5, both with y 2 and z 3.
            var matrices = string.Join(" ", names.Select((_, k) => $"1 0 0 {move + k} 0 1 0 2 0 0 1 3 0 0 0 1"));
            // The bind shape is the identity, and the weights array holds only the value 1; vcount
            // 1 1 1 gives each of the three vertices exactly one joint-weight pair, taken from v.
            return $"<controller id=\"{id}\"><skin source=\"#g\"><bind_shape_matrix>1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1</bind_shape_matrix>"
                + $"<source id=\"{id}j\"><Name_array id=\"{id}ja\" count=\"{names.Length}\">{joints}</Name_array><technique_common><accessor source=\"#{id}ja\" count=\"{names.Length}\"><param name=\"JOINT\" type=\"name\"/></accessor></technique_common></source>"
                + $"<source id=\"{id}m\"><float_array id=\"{id}ma\" count=\"{16 * names.Length}\">{matrices}</float_array><technique_common><accessor source=\"#{id}ma\" count=\"{names.Length}\" stride=\"16\"><param name=\"TRANSFORM\" type=\"float4x4\"/></accessor></technique_common></source>"
                + $"<source id=\"{id}w\"><float_array id=\"{id}wa\" count=\"1\">1</float_array><technique_common><accessor source=\"#{id}wa\" count=\"1\"><param name=\"WEIGHT\" type=\"float\"/></accessor></technique_common></source>"
                + $"<joints><input semantic=\"JOINT\" source=\"#{id}j\"/><input semantic=\"INV_BIND_MATRIX\" source=\"#{id}m\"/></joints>"
                + $"<vertex_weights count=\"3\"><input semantic=\"JOINT\" source=\"#{id}j\" offset=\"0\"/><input semantic=\"WEIGHT\" source=\"#{id}w\" offset=\"1\"/><vcount>1 1 1</vcount><v>{v}</v></vertex_weights></skin></controller>";
        }

        /// <summary>Body (at x 1) holds Arm (at y 2, one triangle, material Skin); clip Wave turns Arm 90 degrees about Z in 1 s.</summary>
        private static string Gltf()
        {
            // Nineteen floats: 9 for the triangle (0,0,0), (1,0,0), (0,1,0); 2 for the key times 0
            // and 1 s; and 8 for the rotations identity and 90 degrees about Z.
            var floats = new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0.70710677f, 0.70710677f };
            // 19 floats at 4 bytes each give the 76 bytes that the buffer's byteLength states.
            var data = Convert.ToBase64String(floats.SelectMany(BitConverter.GetBytes).ToArray());
            // The three buffer views cut the 76 bytes into positions 0..36, times 36..44 and
            // rotations 44..76, matching accessors of 3 VEC3, 2 SCALAR and 2 VEC4 floats.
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
