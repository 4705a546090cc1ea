// Stand-in for Xam.Plugin.SimpleAudioPlayer (the package is not served here). This host has no
// sound output: the player holds the loaded sound and its playing state.
using System;
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer : IDisposable
    {
        bool IsPlaying { get; }

        bool Load(Stream audioStream);

        void Play();

        void Stop();
    }

    public static class CrossSimpleAudioPlayer
    {
        private static readonly Lazy<ISimpleAudioPlayer> iCurrent = new Lazy<ISimpleAudioPlayer>(() => new SimpleAudioPlayerImplementation());

        public static ISimpleAudioPlayer Current => iCurrent.Value;
    }

    internal class SimpleAudioPlayerImplementation : ISimpleAudioPlayer
    {
        private byte[] iSound;

        public bool IsPlaying { get; private set; }

        public bool Load(Stream audioStream)
        {
            Stop();
            iSound = null;
            if (audioStream == null || !audioStream.CanRead)
                return false;
            using (var memory = new MemoryStream())
            {
                audioStream.CopyTo(memory);
                iSound = memory.ToArray();
            }
            return iSound.Length > 0;
        }

        public void Play()
        {
            IsPlaying = iSound != null;
        }

        public void Stop()
        {
            IsPlaying = false;
        }

        public void Dispose()
        {
            Stop();
            iSound = null;
        }
    }
}
