/*
 * Tests CefRawImage, the component that shows a browser page in a RawImage, by building a scene in
 * code and advancing it with PlayerLoopRunner.Step. Private fields are set and read by reflection:
 * the URL and the auth panel before the component is first enabled, and the browser afterwards.
 * Stub_GetState then reads back what the native side received, such as clicks, keys and sign-in
 * answers. The tests cover opening and history, resizing the texture, routing input through the
 * event system, and the sign-in panel shown when a page asks for credentials.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Evvavo.Cef;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests.Cef
{
    public class CefRawImageTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with a freshly reset
        /// frame loop.
        /// </summary>
        public CefRawImageTests() => PlayerLoopRunner.Reset();

        /// <summary>What the native stand-in received (Stub_GetState in stubs/native/CefLibrary.c).</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct State
        {
            /// <summary>
            /// The order and types must match the native struct field for field, because Sequential
            /// layout copies it by position; reordering or adding a field shifts every value after
            /// it.
            /// </summary>
            public int Clicks, Moves, Wheels, Touches, Keys, X, Y, Button, MouseUp, ClickCount, WheelX, WheelY, KeyType, KeyCode,
                Character, Focused, Muted, AuthAnswers, AuthContinued;
            public float Zoom;
        }

        [DllImport("CefLibrary")]
        private static extern void Stub_GetState(IntPtr browser, out State state);

        /// <summary>
        /// Only instance fields that are not public are found; any other name makes GetField return
        /// null, and the following call then throws.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// The field is looked up on the object's runtime type by name, so renaming a field in the
        /// component breaks these tests without a compile error.
        /// </summary>
        private static void Set(object target, string field, object value) => target.GetType().GetField(field, Private).SetValue(target, value);

        private static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Private).GetValue(target);

        private static CefBrowser Browser(CefRawImage image) => Get<CefBrowser>(image, "_browser");

        private static State StateOf(CefRawImage image)
        {
            Stub_GetState(Browser(image).NativePtr, out var state);
            return state;
        }

        /// <summary>An event system and a canvas holding the page image at 0..400 on screen, set up as a scene would; one frame run.</summary>
        private static CefRawImage Page(string url, CefAuthPanel authPanel = null)
        {
            // An EventSystem with an input module is needed for mouse and key input to reach the
            // page image.
            new GameObject("es", typeof(EventSystem), typeof(StandaloneInputModule));
            var canvas = new GameObject("canvas", typeof(RectTransform), typeof(Canvas)).transform;
            var go = new GameObject("page", typeof(RectTransform));
            // Inactive while its fields are set, so that the component already has _url and
            // _authPanel when activation first runs it.
            go.SetActive(false);
            go.transform.SetParent(canvas, false);
            ((RectTransform)go.transform).sizeDelta = new Vector2(400, 400);
            // The centre sits at (200, 200) in a 400 by 400 rect.
            go.transform.position = new Vector3(200, 200, 0);
            go.AddComponent<RawImage>();
            var image = go.AddComponent<CefRawImage>();
            Set(image, "_url", url);
            Set(image, "_authPanel", authPanel);
            go.SetActive(true);
            // One frame creates the browser and completes the first load.
            PlayerLoopRunner.Step();
            return image;
        }

        /// <summary>The sign-in panel prefab: a text, two input fields and two buttons.</summary>
        private static CefAuthPanel AuthPanelPrefab()
        {
            var go = new GameObject("auth", typeof(RectTransform));
            // Kept inactive until all five references are assigned.
            go.SetActive(false);
            var panel = go.AddComponent<CefAuthPanel>();
            foreach (var (field, type) in new[] { ("_urlField", typeof(Text)), ("_usernameField", typeof(InputField)),
                         ("_passwordField", typeof(InputField)), ("_cancelButton", typeof(Button)), ("_continueButton", typeof(Button)) })
            {
                // Each child is named after the field it fills and carries the component type that
                // the field expects.
                var child = new GameObject(field, typeof(RectTransform), type);
                child.transform.SetParent(go.transform, false);
                Set(panel, field, child.GetComponent(type));
            }

            go.SetActive(true);
            return panel;
        }

        [Fact]
        public void ThePageOpensAndGetUrlReturnsIt()
        {
            var image = Page("https://example.com/");
            Assert.Equal("https://example.com/", image.GetUrl());
            // After Page's one frame, the first load has already finished.
            Assert.False(Browser(image).IsLoading());

            // GetUrl reports the new address at once, while loading stays true until the next
            // frame.
            image.OpenUrl("https://example.com/news");
            Assert.Equal("https://example.com/news", image.GetUrl());
            Assert.True(Browser(image).IsLoading());
            PlayerLoopRunner.Step();
            Assert.False(Browser(image).IsLoading());

            // A page with no URL reports null.
            Assert.Null(Page(null).GetUrl());
        }

        [Fact]
        public void BackAndForwardMoveThroughTheHistory()
        {
            var image = Page("https://example.com/1");
            var browser = Browser(image);
            // Two opens with no frames in between still add history entries: 1, 2, 3.
            image.OpenUrl("https://example.com/2");
            image.OpenUrl("https://example.com/3");
            browser.GoBack();
            browser.GoBack();
            Assert.Equal("https://example.com/1", image.GetUrl());
            Assert.False(browser.CanGoBack());

            browser.GoForward();
            Assert.Equal("https://example.com/2", image.GetUrl());
            // Opening a page from the middle of the history drops the forward entries, so 3 is
            // gone.
            image.OpenUrl("https://example.com/4");
            Assert.False(browser.CanGoForward());
            browser.GoBack();
            Assert.Equal("https://example.com/2", image.GetUrl());
        }

        [Fact]
        public void AResizeGivesAFrameOfTheNewSizeInTheTexture()
        {
            var image = Page("https://example.com/");
            var texture = (Texture2D)image.GetComponent<RawImage>().texture;
            // The texture starts at 512 by 512 BGRA32, whatever the size of the 400 by 400 rect.
            Assert.Equal((512, 512, TextureFormat.BGRA32), (texture.width, texture.height, texture.format));

            image.Resize(300, 200);
            // The new size shows only after a frame has run.
            PlayerLoopRunner.Step();
            texture = (Texture2D)image.GetComponent<RawImage>().texture;
            // 300 by 200 pixels at 4 bytes each (BGRA) give 240000 bytes.
            Assert.Equal((300, 200, 300 * 200 * 4), (texture.width, texture.height, texture.GetRawTextureData().Length));
        }

        [Fact]
        public void AClickAndAKeyPressReachTheBrowser()
        {
            var image = Page("https://example.com/");
            // A key pressed and released before any click is expected not to reach the browser.
            Input.SetKey(KeyCode.Return, true);
            Input.SetKey(KeyCode.Return, false);
            PlayerLoopRunner.Step();
            Assert.Equal(0, StateOf(image).Keys);

            // Screen (300, 100) in the 0..400 rect scales by 512 / 400 to browser pixel (384,
            // 128).
            Input.SetMousePosition(new Vector3(300, 100, 0));
            // The press is seen in one frame and the release in the next, giving the two expected
            // click events; the last one has MouseUp 1.
            Input.SetMouseButton(0, true);
            PlayerLoopRunner.Step();
            Input.SetMouseButton(0, false);
            // Enter is pressed after the click, and this time it is expected to reach the browser.
            Input.SetKey(KeyCode.Return, true);
            PlayerLoopRunner.Step();

            var state = StateOf(image);
            Assert.Equal((2, 384, 128, 1, 1), (state.Clicks, state.X, state.Y, state.MouseUp, state.ClickCount));
            // Enter gives its key-down, then its character.
            Assert.Equal((2, (int)CefKeyEventType.KEYEVENT_CHAR, 13, 13), (state.Keys, state.KeyType, state.KeyCode, state.Character));
        }

        [Fact]
        public void APageAskingForCredentialsShowsTheAuthPanelAndContinueAndCancelAnswerItOnce()
        {
            var image = Page("https://example.com/", AuthPanelPrefab());
            // Two frames let the browser ask for credentials and the panel appear; it is then
            // looked up under the canvas, beside the page image.
            CefAuthPanel AskedPanel()
            {
                PlayerLoopRunner.Step();
                PlayerLoopRunner.Step();
                return image.transform.parent.GetComponentInChildren<CefAuthPanel>();
            }

            // A URL with a user part is what makes this page ask for credentials.
            image.OpenUrl("https://user@example.com/private");
            var panel = AskedPanel();
            Assert.Equal("https://user@example.com/private", Get<Text>(panel, "_urlField").text);
            Assert.True(Browser(image).IsLoading());
            Get<Button>(panel, "_continueButton").onClick.Invoke();
            PlayerLoopRunner.Step();
            // The engine's bool conversion is false for a destroyed object, so this shows the
            // panel was removed after the answer.
            Assert.True(!panel);
            Assert.False(Browser(image).IsLoading());
            // AuthAnswers counts answers, and AuthContinued holds the last one: 1 for continue.
            Assert.Equal((1, 1), (StateOf(image).AuthAnswers, StateOf(image).AuthContinued));

            // Reloading asks again and opens a new panel.
            image.Reload();
            panel = AskedPanel();
            Get<Button>(panel, "_cancelButton").onClick.Invoke();
            PlayerLoopRunner.Step();
            Assert.Null(image.transform.parent.GetComponentInChildren<CefAuthPanel>());
            // Two answers in total, and the last, a cancel, sets AuthContinued to 0.
            Assert.Equal((2, 0), (StateOf(image).AuthAnswers, StateOf(image).AuthContinued));
            Assert.False(Browser(image).IsLoading());
        }
    }
}
