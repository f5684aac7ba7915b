// Stand-in of Unity's ImageConversion: LoadImage reads a PNG or JPEG file's size; pixels are not decoded.
namespace UnityEngine
{
    public static class ImageConversion
    {
        /// <summary>Resizes the texture to the image's size; false when the data is neither PNG nor JPEG.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable = false)
        {
            int Big(int at, int count) => count == 2 ? data[at] << 8 | data[at + 1] : Big(at, 2) << 16 | Big(at + 2, 2);

            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
                return tex.Reinitialize(Big(16, 4), Big(20, 4));

            // A JPEG's size is in its start-of-frame segment (markers C0..CF except C4, C8, CC).
            for (int at = 2; data.Length > 9 && data[0] == 0xFF && data[1] == 0xD8 && at + 9 < data.Length; at += 2 + Big(at + 2, 2))
            {
                int marker = data[at + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return tex.Reinitialize(Big(at + 7, 2), Big(at + 5, 2));
            }

            return false;
        }
    }
}
