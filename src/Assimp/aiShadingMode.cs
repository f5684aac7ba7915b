/*
 * Values of a material's shading-model key, numbered as the native library numbers them. Zero has
 * no member.
 */
namespace Assimp
{
    public enum aiShadingMode
    {
        aiShadingMode_Flat = 1,
        aiShadingMode_Gouraud = 2,
        aiShadingMode_Phong = 3,
        aiShadingMode_Blinn = 4,
        aiShadingMode_Toon = 5,
        aiShadingMode_OrenNayar = 6,
        aiShadingMode_Minnaert = 7,
        aiShadingMode_CookTorrance = 8,
        aiShadingMode_NoShading = 9,
        aiShadingMode_Fresnel = 10,
        aiShadingMode_PBR_BRDF = 11,
    }
}
