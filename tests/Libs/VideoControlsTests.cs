/*
 * UI tests for the video controls, driven by simulated mouse clicks against a temporary file that
 * holds only an MP4 header, plus a check of the tween easing curves. The constructor puts the
 * platform in desktop play mode and installs an orthographic camera and a UiPointer so that clicks
 * resolve in world space. Click turns an offset from the screen centre into mouse coordinates and
 * spreads press and release over two steps.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using Evvavo;
using Evvavo.PlatformAdapter;
using Evvavo.Video;
using Evvavo.Video.Tweeening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace PlatformTests.Libs
{
    public class VideoControlsTests
    {
        public VideoControlsTests()
        {
            PlayerLoopRunner.Reset();
            ProjectData.PlatformMode = PlatformMode.Desktop;
            ProjectData.GameMode = GameMode.Play;
            // An orthographic camera of 1080 units' height: one screen pixel is one unit, the screen's centre the origin.
            var camera = new GameObject("camera").AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 540;
            camera.transform.position = new Vector3(0, 0, -10);
            CameraManager.CurrentCamera = camera;
            new GameObject("pointer").AddComponent<UiPointer>();
        }

        /// <summary>
        /// The MP4 header of a video of the given length: a movie box holding its movie header.
        /// </summary>
        public static string VideoFile(uint seconds)
        {
            var data = new byte[48];
            "ftypisom....moov....mvhd"u8.ToArray().CopyTo(data, 4);
            // The offsets follow the mvhd box's version-0 layout: the timescale at 40 is 1000
            // units a second and the duration at 44 is seconds times 1000, so 200 gives 200000
            // units, which is 200 seconds.
            BinaryPrimitives.WriteUInt32BigEndian(data.AsSpan(40), 1000);
            BinaryPrimitives.WriteUInt32BigEndian(data.AsSpan(44), seconds * 1000);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);
            return path;
        }

        private static void Click(float x, float y)
        {
            // Mouse position (960, 540) is the screen centre, which the camera maps to the world
            // origin, so x and y act as world offsets from it.
            Input.SetMousePosition(new Vector3(960 + x, 540 + y));
            Input.SetMouseButton(0, true);
            // Press in one step and release in the next, so the pointer sees a complete click.
            PlayerLoopRunner.Step();
            Input.SetMouseButton(0, false);
            PlayerLoopRunner.Step();
        }

        [Fact]
        public void AClickTogglesTheButtonItsSpriteAndPlaybackAndBouncesIt()
        {
            var video = new GameObject("video").AddComponent<EvvavoVideoBase>();
            video.Url = VideoFile(200);
            var button = new GameObject("button", typeof(Image)).AddComponent<EvvavoVideoUIButton>();
            button.GetComponent<BoxCollider>().size = new Vector3(40, 40, 1);
            Sprite play = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero), pause = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
            // _spriteA is the pause sprite shown while on, and _spriteB the play sprite shown
            // while off, as the asserts below check.
            button.Set("_iconImage", button.GetComponent<Image>()).Set("_isSwitchable", true).Set("_spriteA", pause).Set("_spriteB", play);
            button.ClickedOn = new UnityEvent();
            button.ClickedOn.AddListener(video.Play);
            button.ClickedOff = new UnityEvent();
            button.ClickedOff.AddListener(video.Pause);

            // (5, 5) falls inside the 40-by-40 collider centred on the origin.
            Click(5, 5);
            Assert.True(button.IsOn);
            Assert.Same(pause, button.GetComponent<Image>().sprite);
            Assert.True(video.MediaOpened);
            PlayerLoopRunner.Run(0.2f);
            Assert.True(button.transform.localScale.x > 1.05f);
            PlayerLoopRunner.Run(0.8f);
            Assert.Equal(Vector3.one, button.transform.localScale);
            // One second of frames after Play, playback sits between 1.0 and 1.1 seconds, and the
            // bounce has finished with the scale back at one.
            Assert.InRange(video.CurrentTime, 1.0, 1.1);

            Click(5, 5);
            Assert.False(button.IsOn);
            Assert.Same(play, button.GetComponent<Image>().sprite);
            double paused = video.CurrentTime;
            PlayerLoopRunner.Run(0.5f);
            Assert.Equal(paused, video.CurrentTime);
        }

        [Fact]
        public void AClickOnTheTimelineSeeksToItsFractionAndTheLabelShowsTheTimes()
        {
            var video = new GameObject("video").AddComponent<EvvavoVideoBase>();
            video.Url = VideoFile(200);
            video.Load();
            var timeline = new GameObject("timeline", typeof(RectTransform), typeof(BoxCollider)).AddComponent<EvvavoVideoTimeline>();
            ((RectTransform)timeline.transform).sizeDelta = new Vector2(400, 20);
            timeline.GetComponent<BoxCollider>().size = new Vector3(400, 20, 1);
            var label = new GameObject("label").AddComponent<TextMeshProUGUI>();
            timeline.Set("_slider", new GameObject("slider").AddComponent<Slider>()).Set("_timeLabel", label);
            timeline.EvvavoVideoBase = video;

            // The timeline spans x −200 to 200, so x −99 lies 101/400 = 0.2525 of the way along;
            // times 200 seconds that gives 50.5, shown as 00:50 of 03:20.
            Click(-99, 0);
            PlayerLoopRunner.Step();

            Assert.Equal(50.5, video.CurrentTime, 2);
            Assert.Equal("00:50/03:20", label.text);
        }

        [Fact]
        public void EveryEaseStartsAtTheTweensStartAndEndsAtItsEnd()
        {
            foreach (Ease ease in Enum.GetValues<Ease>())
            {
                Assert.Equal(0f, Tween.Evaluate(ease, 0f), 4);
                Assert.Equal(1f, Tween.Evaluate(ease, 1f), 4);
            }

            // EaseOutBack overshoots past 1 before settling, and EaseInOutCubic is symmetric, so
            // its midpoint is exactly 0.5.
            Assert.True(Tween.Evaluate(Ease.EaseOutBack, 0.7f) > 1f);
            Assert.Equal(0.5f, Tween.Evaluate(Ease.EaseInOutCubic, 0.5f), 4);
        }
    }
}
