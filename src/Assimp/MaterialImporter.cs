/*
 * Converts each material of an imported Assimp scene into a Unity Material that starts on the
 * Standard shader with instancing on, then applies the material's properties in their stored order
 * through ImportProperty, so a later property overwrites an earlier one that touches the same
 * shader value. Texture properties go through SetTexturePropertyValue, which resolves embedded,
 * already loaded or on-disk images into container.Textures and records disk paths in
 * container.ExternalTexturePaths. Shaders and the normal-map blit material are loaded lazily and
 * then shared across every import. The three entry points differ only in whether, and on what,
 * they await after each material.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Rendering;

namespace Assimp
{
    public static class MaterialImporter
    {
        /// <summary>
        /// Caches filled by the lazy getters below. Unity's bool conversion treats a destroyed
        /// object as missing, so each getter reloads after destruction.
        /// </summary>
        private static Shader _blitBumpmapShader;
        private static Shader _standardShader;
        private static Shader _unlitShader;
        private static Material _blitBumpMapMaterial;

        private static Shader BlitBumpmapShader
        {
            get
            {
                if (!_blitBumpmapShader)
                {
                    // The path is relative to a Resources folder. A missing asset leaves the field
                    // null, and the load is tried again on the next access.
                    _blitBumpmapShader = Resources.Load<Shader>("Shaders/BlitNormal");
                }

                return _blitBumpmapShader;
            }
        }

        private static Shader StandardShader
        {
            get
            {
                if (!_standardShader)
                {
                    _standardShader = Resources.Load<Shader>("Shaders/Standard");
                }

                return _standardShader;
            }
        }

        private static Shader UnlitShader
        {
            get
            {
                if (!_unlitShader)
                {
                    _unlitShader = Resources.Load<Shader>("Shaders/StandardUnlit");
                }

                return _unlitShader;
            }
        }

        /// <summary>
        /// Created on first use from the BlitNormal shader and shared by every normal-map
        /// conversion in SetTexturePropertyValue.
        /// </summary>
        public static Material BlitBumpMapMaterial
        {
            get
            {
                if (!_blitBumpMapMaterial)
                {
                    _blitBumpMapMaterial = new Material(BlitBumpmapShader);
                }

                return _blitBumpMapMaterial;
            }
        }

        /// <summary>
        /// Returns without touching container.Materials when the scene has no material list.
        /// Otherwise the array has one slot per scene material, matching the MaterialIndex values
        /// RendererImporter reads. After each material it awaits a new task from asyncTask, so the
        /// caller paces the loop.
        /// </summary>
        public static async Task ImportAsync(AssimpModelContainer container, aiScene scene,
            Func<Task> asyncTask)
        {
            var materialCount = scene.Materials?.Count;

            if (materialCount == null)
            {
                return;
            }

            container.Materials = new Material[materialCount.Value];

            for (var i = 0; i < scene.Materials.Count; i++)
            {
                var mat = scene.Materials[i];
                container.Materials[i] = new Material(StandardShader);
                container.Materials[i].enableInstancing = true;

                foreach (var property in mat.Properties)
                {
                    ImportProperty(container, property, scene, container.Materials[i]);
                }

                await asyncTask();
            }
        }

        /// <summary>
        /// Same conversion as ImportAsync, run to completion without yielding.
        /// </summary>
        public static void Import(AssimpModelContainer container, aiScene scene)
        {
            var materialCount = scene.Materials?.Count;

            if (materialCount == null)
            {
                return;
            }

            container.Materials = new Material[materialCount.Value];

            for (var i = 0; i < scene.Materials.Count; i++)
            {
                var mat = scene.Materials[i];
                container.Materials[i] = new Material(StandardShader);
                container.Materials[i].enableInstancing = true;

                foreach (var property in mat.Properties)
                {
                    ImportProperty(container, property, scene, container.Materials[i]);
                }
            }
        }

        /// <summary>
        /// Same conversion, awaiting the single skipFrameTask instance after each material.
        /// </summary>
        public static async Task Import(AssimpModelContainer container, aiScene scene, Task skipFrameTask)
        {
            var materialCount = scene.Materials?.Count;

            if (materialCount == null)
            {
                return;
            }

            container.Materials = new Material[materialCount.Value];

            for (var i = 0; i < scene.Materials.Count; i++)
            {
                var mat = scene.Materials[i];
                container.Materials[i] = new Material(StandardShader);
                container.Materials[i].enableInstancing = true;

                foreach (var property in mat.Properties)
                {
                    ImportProperty(container, property, scene, container.Materials[i]);
                }

                await skipFrameTask;
            }
        }

        /// <summary>
        /// Dispatches one Assimp property by its key and ignores unknown keys, including
        /// $tex.blend. Properties arrive in order, so results can depend on that order; for
        /// example, the roughness branch reads whether a metallic map was already enabled.
        /// </summary>
        private static void ImportProperty(AssimpModelContainer container, aiMaterialProperty property, aiScene scene,
            Material material)
        {
            var propertyKey = property.Key;
            
            switch (propertyKey) 
            {
                case "$mat.shadingm":
                    SetShadeMode(property, material);
                    break;
                case "$mat.gltf.alphaMode":
                    SetAlphaMode(property, material);
                    break;
                case "$mat.gltf.alphaCutoff":
                    var cutoffValue = property.GetFloatValue();
                    if (cutoffValue != null)
                    {
                        // _Cutoff is the alpha threshold used once MASK alpha mode enables
                        // _ALPHATEST_ON.
                        material.SetFloat("_Cutoff", cutoffValue.Value);
                    }
                    break;
                case "?mat.name":
                    material.name = property.GetStringValue();
                    break;
                case "$mat.twosided": // Two sided
                    var twoSided = property.GetBoolValue();
                    if (twoSided != null)
                    {
                        // The values follow UnityEngine.Rendering.CullMode: 0 is Off, so both
                        // faces draw, and 2 is Back, which culls back faces.
                        material.SetFloat("_Cull", twoSided.Value ? 0 : 2);
                    }
                    break;
                case "$clr.diffuse":
                    // An unreadable diffuse colour falls back to white. A diffuse texture handled
                    // later also resets the colour to white.
                    material.color = property.GetColorValue() ?? Color.white;
                    break;
                case "$clr.emissive":
                    material.EnableKeyword("_EMISSION");
                    // Emission is enabled even when no colour can be read, and black is used in
                    // that case.
                    material.SetColor("_EmissionColor", property.GetColorValue() ?? Color.black);
                    break;
                case "$tex.file":
                    SetTexturePropertyValue(container, property, material);
                    break;
                // Both keys feed _Metallic, and whichever arrives later wins.
                case "$mat.metallicFactor":
                case "$mat.reflectivity":
                    var metallicValue = property.GetFloatValue();
                    if (metallicValue != null)
                    {
                        material.SetFloat("_Metallic", metallicValue.Value);
                    }
                    break;
                case "$mat.glossinessFactor":
                    var smoothnessValue = property.GetFloatValue();
                    if (smoothnessValue != null)
                    {
                        // $mat.roughnessFactor writes the same two values, so the later of the two
                        // properties wins.
                        material.SetFloat("_GlossMapScale", smoothnessValue.Value);
                        material.SetFloat("_Glossiness", smoothnessValue.Value);
                    }
                    break;
                case "$mat.opacity":
                    var alphaValue = property.GetFloatValue();
                    // A null opacity compares false and takes the opaque branch, as does exactly
                    // 1. For example, 0.4 sets the colour alpha to 0.4 and switches to alpha
                    // blending. Either branch overrides a render mode set earlier by
                    // $mat.gltf.alphaMode.
                    if (alphaValue < 1.0f)
                    {
                        var col = material.color;
                        col.a = alphaValue.Value;
                        material.color = col;

                        //transparent
                        SetBlendAlphaMode(material);
                    }
                    else
                    {
                        //opaque
                        SetBlendOpaqueMode(material);
                    }

                    break;
                case "$mat.roughnessFactor":
                    var roughnessValue = property.GetFloatValue();
                    if (roughnessValue != null)
                    {
                        // Without a metallic-gloss map, the roughness is turned into smoothness,
                        // so roughness 0.3 gives 0.7. If an earlier METALNESS texture already
                        // enabled the map, the raw roughness is used. Either result is clamped to
                        // 0..1.
                        var val = Mathf.Clamp01(material.IsKeywordEnabled("_METALLICGLOSSMAP")
                            ? roughnessValue.Value
                            : 1 - roughnessValue.Value);

                        material.SetFloat("_GlossMapScale", val);
                        material.SetFloat("_Glossiness", val);
                    }

                    break;
                
                case "$tex.blend": //$tex.blend, not supported as far as i know in unity material 
                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the unlit or the standard shader by Assimp shading mode, and modes not listed
        /// leave the shader unchanged. The render queue is saved and restored around the swap so
        /// that a queue set by an earlier alpha-mode property survives it.
        /// </summary>
        private static void SetShadeMode(aiMaterialProperty property, Material material)
        {
            var oldQueue = material.renderQueue;

            switch (Marshalling.GetValue<aiShadingMode>(property.NativeValue))
            {
                case aiShadingMode.aiShadingMode_NoShading:
                case aiShadingMode.aiShadingMode_Flat:
                    material.shader = UnlitShader;
                    break;

                case aiShadingMode.aiShadingMode_Gouraud:
                case aiShadingMode.aiShadingMode_Phong:
                case aiShadingMode.aiShadingMode_Blinn:
                case aiShadingMode.aiShadingMode_Toon:
                case aiShadingMode.aiShadingMode_OrenNayar:
                case aiShadingMode.aiShadingMode_Minnaert:
                case aiShadingMode.aiShadingMode_CookTorrance:
                case aiShadingMode.aiShadingMode_Fresnel:
                case aiShadingMode.aiShadingMode_PBR_BRDF:
                    material.shader = StandardShader;
                    break;
            }

            material.renderQueue = oldQueue;
        }

        /// <summary>
        /// Maps the glTF alpha mode string to Unity blend state. Any other string, or null, changes
        /// nothing.
        /// </summary>
        private static void SetAlphaMode(aiMaterialProperty property, Material material)
        {
            switch (property.GetStringValue())
            {
                case "MASK":
                    // Cutout
                    material.SetOverrideTag("RenderType", "TransparentCutout");
                    // BlendMode One/Zero with depth writes on: fragments are kept or discarded by
                    // the alpha test instead of being blended.
                    material.SetFloat("_SrcBlend", 1.0f);
                    material.SetFloat("_DstBlend", 0.0f);
                    material.SetFloat("_ZWrite", 1.0f);
                    material.EnableKeyword("_ALPHATEST_ON");
                    material.DisableKeyword("_ALPHABLEND_ON");
                    material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                    // 2450 is Unity's AlphaTest queue, which sits after opaque geometry (2000) and
                    // before transparent (3000).
                    material.renderQueue = 2450;
                    break;

                case "OPAQUE":
                    SetBlendOpaqueMode(material);
                    break;

                case "BLEND":
                    SetBlendAlphaMode(material);
                    break;
            }
        }

        /// <summary>
        /// Resets blending to One/Zero with depth writes on and no alpha keywords, and places the
        /// material in the Geometry queue, 2000.
        /// </summary>
        private static void SetBlendOpaqueMode(Material material)
        {
            material.SetOverrideTag("RenderType", "");
            material.SetFloat("_SrcBlend", 1.0f);
            material.SetFloat("_DstBlend", 0.0f);
            material.SetFloat("_ZWrite", 1.0f);
            material.DisableKeyword("_ALPHATEST_ON");
            material.DisableKeyword("_ALPHABLEND_ON");
            material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            material.renderQueue = 2000;
        }

        /// <summary>
        /// 5 and 10 are BlendMode SrcAlpha and OneMinusSrcAlpha, which give standard alpha
        /// blending. Depth writes are off, and queue 3000 draws after opaque geometry.
        /// </summary>
        private static void SetBlendAlphaMode(Material material)
        {
            material.SetOverrideTag("RenderType", "Transparent");
            material.SetFloat("_SrcBlend", 5.0f);
            material.SetFloat("_DstBlend", 10.0f);
            material.SetFloat("_ZWrite", 0.0f);
            material.DisableKeyword("_ALPHATEST_ON");
            material.EnableKeyword("_ALPHABLEND_ON");
            material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            material.renderQueue = 3000;
        }
        
        /// <summary>
        /// Resolves the texture named by a $tex.file property to an index into container.Textures,
        /// loading it from disk if needed, then binds it to the slot chosen by the property's
        /// texture type. A texture that cannot be resolved is dropped silently.
        /// </summary>
        private static void SetTexturePropertyValue(AssimpModelContainer container, aiMaterialProperty property,
            Material material)
        {
            // texture path lookup
            var path = property.GetStringValue();

            int texIndex = -1;

            // A path such as "*3" refers to the embedded texture at index 3. Any other path is
            // looked up by the key it was stored under.
            if (path.StartsWith('*') && int.TryParse(path.Substring(1, path.Length - 1), out int indexResult))
            {
                texIndex = indexResult;
            }
            else
            {
                texIndex = container.Textures.FindIndex(x => x.Key == path);    
            }

            if (texIndex == -1)
            {
                // Disk fallback: a path that exists as given is used as it is, otherwise it is
                // taken relative to the model's directory. If that fails or lands outside the
                // directory, only the name from NonPlatformSpecificPath.GetFileName is tried
                // there. A file is loaded only if it exists inside the model's directory.
                var modelDir = Path.GetDirectoryName(container.ModelPath);
                var newPath = !File.Exists(path) ? Path.Combine(modelDir, path) : path;

                if (!File.Exists(newPath) || !IsInsideDirectory(modelDir, newPath))
                    // search directory that model is in, look for file name of path only with no directory
                    newPath = Path.Combine(modelDir, NonPlatformSpecificPath.GetFileName(path));

                if (File.Exists(newPath) && IsInsideDirectory(modelDir, newPath))
                {
                    // The new entry goes at the end, so its index is the old count. It is keyed by
                    // the original path, so a later material naming the same path finds it through
                    // FindIndex instead of loading it again.
                    texIndex = container.Textures.Count;
                    container.Textures.Add(new(path, TextureImporter.LoadTexture(newPath)));
                    container.ExternalTexturePaths.Add(newPath);
                }
            }

            if (texIndex == -1)
            {
                return;
            }

            switch (property.TextureType)
            {
                case aiTextureType.aiTextureType_DIFFUSE:
                    material.mainTexture = container.Textures[texIndex].Value;
                    // The colour is reset to white so that an earlier $clr.diffuse value does not
                    // tint the texture.
                    material.color = Color.white;
                    break;

                case aiTextureType.aiTextureType_EMISSIVE:
                    material.EnableKeyword("_EMISSION");
                    material.SetTexture("_EmissionMap", container.Textures[texIndex].Value);
                    break;

                case aiTextureType.aiTextureType_NORMALS:
                    var originalTex = container.Textures[texIndex].Value;

                    // A RenderTexture entry, such as one this branch stored for an earlier
                    // material, is bound as it is instead of being converted again.
                    if (container.Textures[texIndex].Value is RenderTexture)
                    {
                        material.EnableKeyword("_NORMALMAP");
                        material.SetTexture("_BumpMap", originalTex);

                        break;
                    }

                    // The source is converted once through BlitBumpMapMaterial into a
                    // RenderTexture of the same size, which replaces the entry under the same key.
                    // The source texture is then destroyed, so nothing else may still use it.
                    var processedTex = new RenderTexture(originalTex.width, originalTex.height, 0);
                    Graphics.Blit(originalTex, processedTex, BlitBumpMapMaterial);

                    var original = container.Textures[texIndex];
                    container.Textures[texIndex] = new(original.Key, processedTex);

                    UnityEngine.Object.Destroy(originalTex);

                    material.EnableKeyword("_NORMALMAP");
                    material.SetTexture("_BumpMap", processedTex);

                    break;

                case aiTextureType.aiTextureType_METALNESS:
                    material.EnableKeyword("_METALLICGLOSSMAP");
                    material.SetTexture("_MetallicGlossMap", container.Textures[texIndex].Value);
                    // A later $mat.roughnessFactor or $mat.glossinessFactor overrides this
                    // _Glossiness value.
                    material.SetFloat("_Glossiness", 1f);
                    break;
                // These types are accepted but not bound. Any value outside the listed ones
                // throws.
                case aiTextureType.aiTextureType_NONE:
                case aiTextureType.aiTextureType_SPECULAR:
                case aiTextureType.aiTextureType_AMBIENT:
                case aiTextureType.aiTextureType_HEIGHT:
                case aiTextureType.aiTextureType_SHININESS:
                case aiTextureType.aiTextureType_OPACITY:
                case aiTextureType.aiTextureType_DISPLACEMENT:
                case aiTextureType.aiTextureType_LIGHTMAP:
                case aiTextureType.aiTextureType_REFLECTION:
                case aiTextureType.aiTextureType_BASE_COLOR:
                case aiTextureType.aiTextureType_NORMAL_CAMERA:
                case aiTextureType.aiTextureType_EMISSION_COLOR:
                case aiTextureType.aiTextureType_DIFFUSE_ROUGHNESS:
                case aiTextureType.aiTextureType_AMBIENT_OCCLUSION:
                case aiTextureType.aiTextureType_UNKNOWN:
                case aiTextureType.aiTextureType_SHEEN:
                case aiTextureType.aiTextureType_CLEARCOAT:
                case aiTextureType.aiTextureType_TRANSMISSION:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Checks, ignoring case, whether candidate's full path lies under baseDir, where a null or
        /// empty baseDir means the current directory. The trailing separator stops a sibling such
        /// as "models2" from matching a base of "models".
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string candidate)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            var fullPath = Path.GetFullPath(candidate);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
