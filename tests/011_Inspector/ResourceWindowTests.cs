using System.Linq;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static PlatformTests.InspectorScene;

namespace PlatformTests
{
    public class ResourceWindowTests
    {
        private static ResourceToggleButton Item(Transform content)
        {
            var item = Node("Item", content, typeof(ResourceToggleButton)).GetComponent<ResourceToggleButton>();
            item.Text = Text(item.transform);
            item.Image = Node("Icon", item.transform, typeof(Image)).GetComponent<Image>();
            item.Toggle = Node("Toggle", item.transform, typeof(Toggle)).GetComponent<Toggle>();
            item.gameObject.SetActive(false);
            return item;
        }

        [Fact]
        public void AResourceIsPickedFromTheWindowWithAFilter()
        {
            Backend.Start();
            var scene = new InspectorScene(1);
            var window = Inactive<ResourceWindow>("ResourceWindow", scene.Manager.transform.parent, w =>
            {
                w.Scroll = Node("Scroll", w.transform, typeof(ScrollRect)).GetComponent<ScrollRect>();
                w.filterInputField = Input(w.transform);
                w.ResourcesNotFoundMessage = Node("NotFound", w.transform);
                w.LibraryRefreshNotification = Node("Refresh", w.transform, typeof(LibraryRefreshNotification)).GetComponent<LibraryRefreshNotification>();
                Set(w, "_toggleViewButton", Node("View", w.transform, typeof(Button)).GetComponent<Button>());
                Set(w, "_listViewModeIcon", Node("ListIcon", w.transform));
                Set(w, "_tileViewModeIcon", Node("TileIcon", w.transform));
                foreach (string kind in new[] { "list", "tile" })
                {
                    var content = (RectTransform) Node(kind, w.transform).transform;
                    Set(w, $"_{kind}Content", content);
                    Set(w, $"_{kind}ViewResourceItem", Item(content));
                }
            });
            scene.Select(1);
            var field = scene.Field<ResourcePropertyField>("Picture");

            field.Button.onClick.Invoke();
            Backend.Pump(() => window.GetComponentsInChildren<ResourceToggleButton>().Length == 2);
            window.filterInputField.text = "Sky";
            Backend.Pump(() => window.GetComponentsInChildren<ResourceToggleButton>().Select(x => x.Text.text).SequenceEqual(new[] { "Sky photo" }));
            window.GetComponentsInChildren<ResourceToggleButton>().Single().OnPointerDown(new PointerEventData(null) { clickCount = 1 });

            Assert.False(window.gameObject.activeSelf);
            Assert.Equal("3a1d8e2f7b6c4d5e9f0a1b2c3d4e5f60", scene.Lamps[0].GetRawValue("Lamp_1a2b3c4d__Picture"));
            Evvavo.DesktopEditor.Commands.CommandsManager.Undo();
            Assert.Null(scene.Lamps[0].GetRawValue("Lamp_1a2b3c4d__Picture"));
        }
    }
}
