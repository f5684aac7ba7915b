using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// Creates the embedded textures, in scene order so a material's "*N" is index N of the
    /// container's Textures, and loads texture files next to the model.
    /// </summary>
    public static class TextureImporter
    {
        public static void Import(AssimpModelContainer container, aiScene scene)
        {
            for (int i = 0; i < (scene.Textures?.Count ?? 0); i++)
            {
                Add(container, scene.Textures[i], i);
            }
        }

        public static async Task ImportAsync(AssimpModelContainer container, aiScene scene, Func<Task> skipFrameTask)
        {
            for (int i = 0; i < (scene.Textures?.Count ?? 0); i++)
            {
                Add(container, scene.Textures[i], i);
                await skipFrameTask();
            }
        }

        public static Texture2D LoadTexture(string path)
        {
            var texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(path) };
            texture.LoadImage(File.ReadAllBytes(path));
            return texture;
        }

        /// <summary>
        /// The key is the embedded file's name when it has one (materials then name it by path),
        /// else "*N".
        /// </summary>
        private static void Add(AssimpModelContainer container, aiTexture source, int index)
        {
            Texture2D texture;
            if (source.Height == 0)
            {
                texture = new Texture2D(2, 2);
                texture.LoadImage(source.Data);
            }
            else
            {
                texture = new Texture2D(source.Width, source.Height, TextureFormat.BGRA32, true);
                texture.LoadRawTextureData(source.Data);
                texture.Apply();
            }

            texture.name = string.IsNullOrEmpty(source.Filename) ? "*" + index : source.Filename;
            container.Textures.Add(new(texture.name, texture));
        }
    }
}
