using System.IO;
using Evvavo;
using Xunit;
using static PlatformTests.EditorScene;

namespace PlatformTests
{
    public class ResourceWindowTests
    {
        [Fact]
        public void AResourceIsPickedFromTheWindowWithAFilterAndSaved()
        {
            // With the Lamp as the type, the Table carries the Picture resource field.
            string file = Open("PlatformTests.Inspected.Lamp");
            Client.Type("click " + Table, "click Lamp_1a2b3c4d__Picture [ResourceField]");
            // The list is filled from the backend, and the filter field takes focus when the
            // window opens.
            Backend.Pump(() => Line("toggle Resource(Clone) \"Sky photo\"") != null);
            Assert.Equal("field Filter \"\" focused", Line("field Filter"));

            Client.Type("type Sky");
            // Waits until the filter drops "Brick wall" and keeps "Sky photo".
            Backend.Pump(() => Line("toggle Resource(Clone) \"Brick wall\"") == null && Line("toggle Resource(Clone) \"Sky photo\"") != null);
            Client.Type("click Resource(Clone)");
            // Picking the resource closes the window, so the filter field is gone and the raw
            // value holds the resource's guid.
            Assert.Null(Line("field Filter"));
            Assert.Equal("3a1d8e2f7b6c4d5e9f0a1b2c3d4e5f60", GameStateData.GetObjectControllerInSceneById(1).GetRawValue("Lamp_1a2b3c4d__Picture"));
            Assert.Equal("button Lamp_1a2b3c4d__Picture [ResourceField] \"Sky photo\"", Line("button Lamp_1a2b3c4d__Picture"));

            // Selected again, the field shows the held resource.
            Client.Type("click " + Nothing, "click " + Table);
            Backend.Pump(() => Line("button Lamp_1a2b3c4d__Picture [ResourceField] \"Sky photo\"") != null);

            Client.Type("key LeftControl S");
            // Saving writes the guid under the property's key in the project file.
            Assert.Contains("\"Lamp_1a2b3c4d__Picture\": \"3a1d8e2f7b6c4d5e9f0a1b2c3d4e5f60\"", File.ReadAllText(file));
        }
    }
}
