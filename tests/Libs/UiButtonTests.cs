/*
 * Tests UIButton with UIButtonAppearance on a button built in code. The mouse is driven through
 * Input, and the player loop steps once after each change. The constructor sets the language to
 * ru, fills the appearance's private fields through Set with a colour, caption and size for each
 * pointer state, and counts Click events; Dispose sets English back. xUnit builds a new instance
 * for each test, so each test has its own button and click count.
 */
using Evvavo;
using Evvavo.PlatformAdapter;
using SupportLibrary.UILibrary.Button;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Varwin.Public;
using Xunit;

namespace PlatformTests.Libs
{
    public class UiButtonTests : System.IDisposable
    {
        private readonly UIButton _button;
        private int _clicks;

        public UiButtonTests()
        {
            // The instance is discarded, so this line is kept only for what its constructor does.
            new VideoControlsTests();
            Settings.Instance.Language = "ru";
            var caption = new GameObject("caption").AddComponent<TextMeshProUGUI>();
            var appearance = new GameObject("button").AddComponent<UIButtonAppearance>();
            // Parenting the caption lets Caption find it through GetComponentInChildren.
            caption.transform.SetParent(appearance.transform);
            appearance.Set("_colorEffectEnabled", true).Set("_captionEffectEnabled", true).Set("_sizeEffectEnabled", true)
                .Set("_pointerInColor", Color.yellow).Set("_pointerOutColor", Color.white).Set("_pointerDownColor", Color.red).Set("_pointerUpColor", Color.green)
                .Set("_disabledColor", Color.gray).Set("_pointerDownSize", new Vector2(90, 90)).Set("_pointerUpSize", new Vector2(100, 100));
            foreach (var state in new[] { "In", "Out", "Down", "Up" })
            {
                // Each state gets an en and a ru caption, e.g. In and In (ru). With the language
                // set to ru, the ru captions are the ones expected.
                appearance.Set($"_pointer{state}Text", new LocalizedDictionary<string> { ["en"] = state, ["ru"] = state + " (ru)" });
            }

            // Only an en entry is given here, and the disabled test expects Off while the language
            // is ru.
            appearance.Set("_disabledCaption", new LocalizedDictionary<string> { ["en"] = "Off" });
            _button = appearance.GetComponent<UIButton>();
            _button.Click += sender => _clicks++;
        }

        public void Dispose() => Settings.Instance.Language = "en";

        private Color Colour => _button.GetComponent<Image>().color;
        private string Caption => _button.GetComponentInChildren<TextMeshProUGUI>().text;

        [Fact]
        public void ThePointerShowsEachStateAndAReleaseOnTheButtonClicksIt()
        {
            // At 960, 540 the pointer is over the button, as the pointer-in colour shows. Each
            // Step lets the button react to the changed input.
            Input.SetMousePosition(new Vector3(960, 540));
            PlayerLoopRunner.Step();
            Assert.Equal(Color.yellow, Colour);
            Assert.Equal("In (ru)", Caption);

            Input.SetMouseButton(0, true);
            PlayerLoopRunner.Step();
            Assert.Equal(Color.red, Colour);
            Assert.Equal(new Vector2(90, 90), ((RectTransform)_button.transform).sizeDelta);
            Assert.True(_button.IsPressed);

            Input.SetMouseButton(0, false);
            PlayerLoopRunner.Step();
            Assert.Equal(Color.green, Colour);
            Assert.Equal("Up (ru)", Caption);
            Assert.Equal(1, _clicks);

            // Moving the pointer to 0, 0 takes it off the button, which brings back the
            // pointer-out colour.
            Input.SetMousePosition(new Vector3(0, 0));
            PlayerLoopRunner.Step();
            Assert.Equal(Color.white, Colour);
        }

        [Fact]
        public void ADisabledButtonShowsTheDisabledLookAndRaisesNoClick()
        {
            // The disabled colour and caption are checked before any frame is stepped, so setting
            // IsEnabled applies them at once.
            _button.IsEnabled = false;
            Assert.Equal(Color.gray, Colour);
            Assert.Equal("Off", Caption);

            Input.SetMousePosition(new Vector3(960, 540));
            Input.SetMouseButton(0, true);
            PlayerLoopRunner.Step();
            Input.SetMouseButton(0, false);
            PlayerLoopRunner.Step();

            Assert.Equal(Color.gray, Colour);
            Assert.Equal(0, _clicks);
        }

        [Fact]
        public void AButtonHiddenUnderThePointerComesBackToItsOwnPlace()
        {
            // Turns on the transform effect after construction, so a pointer over the button moves
            // it up by 10.
            _button.GetComponent<UIButtonAppearance>().Set("_transformEffectEnabled", true).Set("_pointerInTransformOffset", new Vector2(0, 10));
            Input.SetMousePosition(new Vector3(960, 540));
            PlayerLoopRunner.Step();
            Assert.Equal(new Vector2(0, 10), ((RectTransform)_button.transform).anchoredPosition);

            // The button is deactivated and reactivated while the pointer is still on it. Leaving
            // afterwards must bring anchoredPosition back to zero rather than keep the offset.
            _button.gameObject.SetActive(false);
            _button.gameObject.SetActive(true);
            Input.SetMousePosition(new Vector3(0, 0));
            PlayerLoopRunner.Step();
            Assert.Equal(Vector2.zero, ((RectTransform)_button.transform).anchoredPosition);
        }
    }
}
