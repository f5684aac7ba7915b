// Stand-in of Unity's VideoPlayer: the playback clock runs while playing; the length is read from an MP4/MOV file's header; nothing is decoded.
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        private float m_volume = 1f;
        private bool m_mute;

        public string url { get; set; }

        public bool isPrepared { get; private set; }

        public bool isPlaying { get; private set; }

        public bool isLooping { get; set; }

        public float playbackSpeed { get; set; } = 1f;

        public double time { get; set; }

        public double length { get; private set; }

        /// <summary>Opens the file at url: prepared when it exists.</summary>
        public void Prepare()
        {
            isPrepared = File.Exists(url);
            length = isPrepared ? ReadLength(File.ReadAllBytes(url)) : 0d;
        }

        public void Play()
        {
            if (!isPrepared)
            {
                Prepare();
            }

            isPlaying = isPrepared;
        }

        public void Pause() => isPlaying = false;

        /// <summary>Stops, rewinds and releases the media.</summary>
        public void Stop()
        {
            isPlaying = isPrepared = false;
            time = 0d;
        }

        public void SetDirectAudioVolume(ushort trackIndex, float volume) => m_volume = volume;

        public void SetDirectAudioMute(ushort trackIndex, bool mute) => m_mute = mute;

        private void Update()
        {
            if (!isPlaying)
            {
                return;
            }

            time += Time.deltaTime * playbackSpeed;
            if (length > 0d && time >= length)
            {
                time = isLooping ? time % length : length;
                isPlaying = isLooping;
            }
        }

        /// <summary>The duration in the movie header ("mvhd": version, flags, times, then timescale and duration), 0 without one.</summary>
        private static double ReadLength(byte[] data)
        {
            int i = data.AsSpan().IndexOf("mvhd"u8) + 4;
            bool wide = i >= 4 && i < data.Length && data[i] == 1;
            if (i < 4 || i + (wide ? 32 : 20) > data.Length)
            {
                return 0d;
            }

            var header = data.AsSpan(i + (wide ? 20 : 12));
            uint timescale = BinaryPrimitives.ReadUInt32BigEndian(header);
            ulong duration = wide ? BinaryPrimitives.ReadUInt64BigEndian(header.Slice(4)) : BinaryPrimitives.ReadUInt32BigEndian(header.Slice(4));
            return timescale == 0 ? 0d : (double)duration / timescale;
        }
    }
}
