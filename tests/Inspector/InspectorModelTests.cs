/*
 * Spawns the test Lamp and checks how the inspector model finds, sets and reports its marked
 * members. The members are keyed by the wrapper's name joined to the member name with "__". Values
 * given as other types are converted, lists are edited by index, and resource properties keep a
 * guid.
 */
using System.Collections.Generic;
using System.Linq;
using Evvavo;
using PlatformTests.Inspected;
using UnityEngine;
using Xunit;

namespace PlatformTests
{
    public class InspectorModelTests
    {
        /// <summary>
        /// Spawns the Lamp by type name through its wrapper, with instance id 1 by default, and
        /// returns its controller.
        /// </summary>
        private static ObjectController SpawnLamp(int id = 1)
        {
            return Scenes.Spawn<LampWrapper>("PlatformTests.Inspected.Lamp", id).GetObjectController();
        }

        [Fact]
        public void ComponentMembersMarkedForTheInspectorAreFoundUnderTheWrappersNames()
        {
            Scenes.Reset();
            var inspector = new InspectorController(SpawnLamp());

            // Only the Lamp component has marked members, and exactly one method is expected
            // below.
            Assert.Equal(new[] { typeof(Lamp) }, inspector.InspectorComponentsTypes);
            Assert.Equal("Lit", inspector.InspectorProperties["Lamp_1a2b3c4d__Lit"].LocalizedName.en);
            Assert.True(inspector.InspectorProperties["Lamp_1a2b3c4d__Picture"].IsResource);
            Assert.Equal(10, inspector.InspectorProperties["Lamp_1a2b3c4d__Count"].InspectorRangeAttribute.MaxValue);
            Assert.Equal("ResetLamp", inspector.InspectorMethods.Values.Single().MethodInfo.Name);
        }

        [Fact]
        public void ValuesAreConvertedToThePropertyTypeAndListsEditedByIndex()
        {
            Scenes.Reset();
            ObjectController controller = SpawnLamp();
            var lamp = controller.gameObject.GetComponent<Lamp>();

            // A double 3.0 must become the Count of 3, and the string "Blink" must become the enum
            // value.
            controller.SetInspectorPropertyValue("Lamp_1a2b3c4d__Count", 3.0);
            controller.SetInspectorPropertyValue("Lamp_1a2b3c4d__LampMode", "Blink");
            // Read as value then index, with Steps starting empty: [0], then [5, 0], then [5, 7]
            // after the set at 1, then [7] after removing index 0.
            controller.AddItemToCollection("Lamp_1a2b3c4d__Steps");
            controller.AddItemToCollection("Lamp_1a2b3c4d__Steps", 5, 0);
            controller.SetArrayFromInspector("Lamp_1a2b3c4d__Steps", 7, 1);
            controller.RemoveItemFromCollection("Lamp_1a2b3c4d__Steps", 0);

            Assert.Equal(3, lamp.Count);
            Assert.Equal(Lamp.Mode.Blink, lamp.LampMode);
            Assert.Equal(new List<int> { 7 }, lamp.Steps);
            // The property data reports the same converted Count of 3.
            Assert.Equal(3, controller.GetInspectorPropertiesData().Single(x => x.ComponentPropertyName.EndsWith("__Count")).PropertyValue.Value);
        }

        [Fact]
        public void AResourcePropertyKeepsTheGuidAndNullClearsIt()
        {
            Scenes.Reset();
            ObjectController controller = SpawnLamp();
            var lamp = controller.gameObject.GetComponent<Lamp>();
            // A texture is assigned first so that clearing the resource has something to clear.
            lamp.Picture = new Texture2D(1, 1);

            // The raw value keeps the guid string as given; null clears both the raw value and the
            // Picture itself.
            controller.SetResource("Lamp_1a2b3c4d__Picture", "guid-1");
            Assert.Equal("guid-1", controller.GetRawValue("Lamp_1a2b3c4d__Picture"));
            controller.SetResource("Lamp_1a2b3c4d__Picture", null);

            Assert.Null(controller.GetRawValue("Lamp_1a2b3c4d__Picture"));
            Assert.Null(lamp.Picture);
        }
    }
}
