/*
 * Starts the in-process backend and drives it over HTTP or through the client's GraphQL call: one
 * test posts malformed or unusable bodies to several routes and expects 400 from each, the other
 * adds an object through the admin route and reads it back by guid.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Evvavo;
using Evvavo.Core;
using Xunit;

namespace PlatformTests
{
    /// <summary>The backend stand-in's answers that the client's requests rest on.</summary>
    public class ServerTests
    {
        [Fact]
        public void EveryBadRequestGetsAnErrorStatus()
        {
            Backend.Start();
            // The ten-second timeout turns a backend that never answers into a failed test instead
            // of a hang; .Result blocks until each response arrives.
            var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
            foreach ((string path, string body) in new[]
                     {
                         ("graphql", "{"), ("graphql", "{}"), ("admin/rename", "{\"id\": 999, \"name\": \"Crate\"}"), ("admin/remove", "{\"resources\": [\"a\"]}")
                     })
            {
                Assert.Equal(HttpStatusCode.BadRequest, http.PostAsync($"{Settings.Instance.ApiHost}/{path}", new StringContent(body)).Result.StatusCode);
            }
        }

        [Fact]
        public void AnAddedObjectIsFoundByItsRootGuidWithTheCommonIcon()
        {
            Backend.Start();
            Backend.Admin("add", "{\"Id\": 500, \"Guid\": \"5e1f0c2a9b7d4e3f8a6b1c2d3e4f5a6b\", \"Name\": {\"en\": \"Crate\"}, \"Type\": \"Crate\"}");

            // Single fails the test unless exactly one edge matches the one guid passed; the added
            // body names no icon, so the shared icon path is expected.
            var found = GraphQLApi.GetLibraryObjects(0, null, false, 10, null, new[] { "5e1f0c2a9b7d4e3f8a6b1c2d3e4f5a6b" }).Result.edges.Single().Node;
            Assert.Equal(500, found.Id);
            Assert.Equal("/files/icon.png", found.IconResource);
        }
    }
}
