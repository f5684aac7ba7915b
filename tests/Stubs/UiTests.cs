using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests.Stubs
{
    public class UiTests
    {
        public UiTests() => PlayerLoopRunner.Reset();

        [Fact]
        public void ScreenPointsMapOntoTheRectOfAnOverlayAndOfAWorldSpaceCanvas()
        {
            var rect = (RectTransform)new GameObject("r", typeof(RectTransform)).transform;
            rect.sizeDelta = new Vector2(40, 20);
            rect.position = new Vector3(100, 50, 0);

            Assert.True(RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, new Vector2(110, 55), null, out var local));
            Assert.Equal(new Vector2(10, 5), local);
            Assert.True(RectTransformUtility.RectangleContainsScreenPoint(rect, new Vector2(119, 41), null));
            Assert.False(RectTransformUtility.RectangleContainsScreenPoint(rect, new Vector2(121, 50), null));

            var camera = new GameObject("c").AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 0, -10);
            rect.position = Vector3.zero;
            rect.rotation = Quaternion.Euler(0, 180, 0);
            Assert.True(RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, new Vector2(960, 540), camera, out local));
            Assert.True(local.magnitude < 1e-3f);
            camera.transform.rotation = Quaternion.Euler(0, 180, 0);
            Assert.False(RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, new Vector2(960, 540), camera, out _));
        }

        [Fact]
        public void AMouseClickReachesTheTopmostGraphicUnderThePointer()
        {
            var system = new GameObject("es", typeof(EventSystem), typeof(StandaloneInputModule)).GetComponent<EventSystem>();
            var canvas = new GameObject("canvas", typeof(RectTransform), typeof(Canvas)).transform;
            var button = new GameObject("button", typeof(Image), typeof(Button)).GetComponent<Button>();
            button.transform.SetParent(canvas, false);
            var clicks = 0;
            button.onClick.AddListener(() => clicks++);

            void Click(Vector2 at)
            {
                Input.SetMousePosition(at);
                Input.SetMouseButton(0, true);
                PlayerLoopRunner.Step();
                Input.SetMouseButton(0, false);
                PlayerLoopRunner.Step();
            }

            Click(new Vector2(10, 10));
            Assert.Equal(1, clicks);
            Assert.True(system.IsPointerOverGameObject());
            Assert.Same(button.gameObject, system.currentSelectedGameObject);

            Click(new Vector2(80, 0));
            Assert.Equal(1, clicks);
            Assert.False(system.IsPointerOverGameObject());
            Assert.Null(system.currentSelectedGameObject);

            var cover = new GameObject("cover", typeof(Image)).transform;
            cover.SetParent(canvas, false);
            Click(new Vector2(10, 10));
            Assert.Equal(1, clicks);
        }
    }
}
