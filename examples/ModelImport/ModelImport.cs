/*
 * Loads one model file with AssimpImporter.Load and prints it as an indented tree. Print walks the
 * container's transforms depth first, indenting two spaces per level, and adds mesh and material
 * details to each node's line. The clip lines follow once the tree is done. It returns 2 for wrong
 * arguments, 1 when the import gives null, and 0 otherwise.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Assimp.Example
{
    /// <summary>
    /// Imports the model file given on the command line and prints the object tree, each node with
    /// its mesh (vertex and triangle counts) and materials, then the animation clips.
    /// </summary>
    public static class ModelImport
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ModelImport <model file>");
                return 2;
            }

            var container = AssimpImporter.Load(args[0]);
            if (container == null)
            {
                Console.Error.WriteLine("cannot import " + args[0]);
                return 1;
            }

            Print(container.transform, 0);
            foreach (var clip in container.AnimationClips)
            {
                Console.WriteLine($"clip {clip.name}: {clip.length:0.###} s");
            }

            return 0;
        }

        private static void Print(Transform node, int depth)
        {
            var line = new string(' ', depth * 2) + node.name;
            var filter = node.GetComponent<MeshFilter>();
            var skinned = node.GetComponent<SkinnedMeshRenderer>();
            // A MeshFilter's mesh takes precedence over a skinned renderer's. Unity's object
            // truthiness treats missing or destroyed components as absent.
            var mesh = filter ? filter.sharedMesh : skinned ? skinned.sharedMesh : null;
            if (mesh)
            {
                // Triangles are counted as the index count divided by 3, so 36 indices give 12
                // triangles.
                line += $"  mesh {mesh.name}: {mesh.vertexCount} vertices, {mesh.triangles.Length / 3} triangles"
                    + (skinned ? $", skinned by {skinned.bones.Length} bones" : "");
            }

            var renderer = node.GetComponent<Renderer>();
            if (renderer)
            {
                line += "  materials: " + string.Join(", ", renderer.sharedMaterials.Select(m => m.name));
            }

            Console.WriteLine(line);
            foreach (Transform child in node)
            {
                Print(child, depth + 1);
            }
        }
    }
}
