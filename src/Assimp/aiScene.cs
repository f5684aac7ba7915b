/*
 * Managed scene read in one pass by the constructor, which Marshalling.GetValue calls for aiScene.
 * Building it walks the node tree, meshes, materials, animations, embedded textures and metadata.
 * Flags, lights and cameras are only laid out so MetaData sits at its native offset; they are not
 * read. Top-level lists for absent parts are null, unlike some nested types that substitute empty
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>
    /// Managed copy of an imported scene, read in full so it outlives aiReleaseImport.
    /// </summary>
    public struct aiScene
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Native
        {
            public uint Flags;
            public IntPtr RootNode;
            public uint NumMeshes;
            public IntPtr Meshes;
            public uint NumMaterials;
            public IntPtr Materials;
            public uint NumAnimations;
            public IntPtr Animations;
            public uint NumTextures;
            public IntPtr Textures;
            public uint NumLights;
            public IntPtr Lights;
            public uint NumCameras;
            public IntPtr Cameras;
            public IntPtr MetaData;
        }

        public aiNode? RootNode { get; }
        public List<aiMesh> Meshes { get; }
        public List<aiMaterial> Materials { get; }
        public List<aiAnimation> Animations { get; }
        public List<aiTexture> Textures { get; }
        public aiMetadata? Metadata { get; }

        internal unsafe aiScene(IntPtr ptr)
        {
            var n = (Native*)ptr;
            // The root node and the metadata are nullable, so a scene without them reads as null
            // instead of dereferencing a zero pointer.
            RootNode = n->RootNode == IntPtr.Zero ? null : new aiNode(n->RootNode);
            Meshes = Marshalling.Read(n->Meshes, n->NumMeshes, p => new aiMesh(p));
            Materials = Marshalling.Read(n->Materials, n->NumMaterials, p => new aiMaterial(p));
            Animations = Marshalling.Read(n->Animations, n->NumAnimations, p => new aiAnimation(p));
            // Order is kept, so index N here is the texture that TextureImporter names "*N" when
            // it has no file name.
            Textures = Marshalling.Read(n->Textures, n->NumTextures, p => new aiTexture(p));
            Metadata = n->MetaData == IntPtr.Zero ? null : new aiMetadata(n->MetaData);
        }
    }
}
