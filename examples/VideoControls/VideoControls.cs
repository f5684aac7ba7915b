using System;
using System.Buffers.Binary;
using System.IO;
using Evvavo.Client;
using Evvavo.Types.EvvavoVideo_d5793fbcf1404f45bdcd1c7b228be325;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evvavo.Video.Example
{
    /// <summary>
    /// A video object as its prefab holds it: the player with its network half, a play/pause
    /// button and a timeline (slider and time label), in play mode, in a session hosted in this process. The
    /// button starts and pauses a 200 s clip (a file with only its movie header) while the frame
    /// loop runs; the timeline follows the clip's time and the host's network variables follow the
    /// player's settings.
    /// </summary>
    public static class VideoControls
    {
        public static int Main()
        {
            ProjectData.GameMode = GameMode.Play;
            new GameObject("NetworkManager").AddComponent<NetworkManager>().StartHost();

            var video = SceneBuilder.Add<EvvavoVideoBase>(new GameObject("Video", typeof(NetworkObject)));
            video.Url = Clip(200);
            var sync = video.gameObject.AddComponent<NetworkEvvavoVideoBase>();
            video.GetComponent<NetworkObject>().Spawn();

            Sprite play = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero), pause = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
            (play.name, pause.name) = ("play", "pause");
            var icon = new GameObject("Icon").AddComponent<Image>();
            icon.sprite = play;
            var button = SceneBuilder.Add<EvvavoVideoUIButton>(new GameObject("PlayButton", typeof(Image)), ("_iconImage", icon), ("_isSwitchable", true),
                ("_spriteA", pause), ("_spriteB", play), ("ClickedOn", new UnityEvent()), ("ClickedOff", new UnityEvent()));
            button.ClickedOn.AddListener(video.Play);
            button.ClickedOff.AddListener(video.Pause);
            var slider = new GameObject("Slider").AddComponent<Slider>();
            var label = new GameObject("Time").AddComponent<TextMeshProUGUI>();
            SceneBuilder.Add<EvvavoVideoTimeline>(new GameObject("Timeline", typeof(RectTransform)), ("_slider", slider), ("_timeLabel", label), ("EvvavoVideoBase", video));

            void Print(string what) => Console.WriteLine(FormattableString.Invariant(
                $"{what}: icon {icon.sprite.name}, timeline {label.text} ({slider.value:0.###}), synced speed {sync.SpeedSetter.Value}, volume {sync.VolumeSetter.Value}"));
            button.OnPointerClick();
            PlayerLoopRunner.Run(10f);
            Print("played 10 s");
            video.SpeedSetter = 2f;
            video.VolumeSetter = 0.5f;
            PlayerLoopRunner.Run(5f);
            Print("5 s at double speed, half volume");
            button.OnPointerClick();
            PlayerLoopRunner.Run(5f);
            Print("paused 5 s");
            return 0;
        }

        /// <summary>A file holding only an MP4 movie header of the given length.</summary>
        private static string Clip(uint seconds)
        {
            var data = new byte[48];
            "ftypisom....moov....mvhd"u8.ToArray().CopyTo(data, 4);
            BinaryPrimitives.WriteUInt32BigEndian(data.AsSpan(40), 1000);
            BinaryPrimitives.WriteUInt32BigEndian(data.AsSpan(44), seconds * 1000);
            string path = Path.Combine(Path.GetTempPath(), "clip.mp4");
            File.WriteAllBytes(path, data);
            return path;
        }
    }
}
