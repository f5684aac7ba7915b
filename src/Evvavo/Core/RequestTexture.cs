using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace Evvavo.Core
{
    /// <summary>
    /// Downloads an image; AsyncRunner makes the texture of it on the main thread, null when the
    /// download or the image fails.
    /// </summary>
    public class RequestTexture
    {
        private readonly string _url;
        private readonly HttpMethod _method;

        public RequestTexture(string url, string method = "GET")
        {
            _url = url;
            _method = new HttpMethod(method);
        }

        public async Task<byte[]> Send()
        {
            try
            {
                HttpResponseMessage response = await GraphQLApi.Http.SendAsync(new HttpRequestMessage(_method, _url));
                return response.IsSuccessStatusCode ? await response.Content.ReadAsByteArrayAsync() : null;
            }
            catch (HttpRequestException)
            {
                return null;
            }
        }

        public static Texture2D ToTexture(byte[] bytes)
        {
            var texture = new Texture2D(2, 2);
            return bytes != null && texture.LoadImage(bytes) ? texture : null;
        }
    }
}
