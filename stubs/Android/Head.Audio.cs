// Stand-in for the Android.Media parts the app head calls: the audio manager's volumes and a
// media player. This machine has no speaker: a player goes through its states and plays nothing.
using System;
using Android.Content;

namespace Android.Media
{
    public enum Stream
    {
        VoiceCall = 0,
        System = 1,
        Ring = 2,
        Music = 3,
        Alarm = 4,
        Notification = 5,
    }

    /// <summary>The volume of each stream, as set here (all start at 0: no speaker).</summary>
    public class AudioManager : Java.Lang.Object
    {
        readonly int[] volumes = new int[6];

        public int GetStreamVolume(Stream streamType) => volumes[(int)streamType];

        public int GetStreamMaxVolume(Stream streamType) => 15;

        public void SetStreamVolume(Stream streamType, int index, int flags) => volumes[(int)streamType] = Math.Max(0, Math.Min(15, index));
    }

    /// <summary>A player for one sound: it must be given a source and prepared before it starts; a released player refuses every call.</summary>
    public class MediaPlayer : Java.Lang.Object
    {
        enum State { Idle, Initialized, Prepared, Started, Stopped, Completed, Released }

        State state = State.Idle;

        public event EventHandler Completion;
        public event EventHandler SeekComplete;

        public bool IsPlaying => state == State.Started;

        public Stream AudioStreamType { get; private set; } = Stream.Music;

        public float LeftVolume { get; private set; } = 1f;
        public float RightVolume { get; private set; } = 1f;

        void Require(params State[] states)
        {
            if (Array.IndexOf(states, state) < 0) throw new Java.Lang.IllegalStateException("MediaPlayer in state " + state);
        }

        public void SetDataSource(Context context, Android.Net.Uri uri)
        {
            Require(State.Idle);
            if (uri == null) throw new Java.Lang.IllegalArgumentException("uri");
            state = State.Initialized;
        }

        public void SetAudioStreamType(Stream streamtype)
        {
            Require(State.Idle, State.Initialized, State.Stopped, State.Prepared, State.Completed);
            AudioStreamType = streamtype;
        }

        public void Prepare()
        {
            Require(State.Initialized, State.Stopped);
            state = State.Prepared;
        }

        /// <summary>There is no sound to play: it completes at once.</summary>
        public void Start()
        {
            Require(State.Prepared, State.Started, State.Completed);
            state = State.Started;
            state = State.Completed;
            Completion?.Invoke(this, EventArgs.Empty);
        }

        public void Stop()
        {
            Require(State.Prepared, State.Started, State.Stopped, State.Completed);
            state = State.Stopped;
        }

        public void SeekTo(int msec)
        {
            Require(State.Prepared, State.Started, State.Completed);
            SeekComplete?.Invoke(this, EventArgs.Empty);
        }

        public void SetVolume(float leftVolume, float rightVolume)
        {
            if (state == State.Released) throw new Java.Lang.IllegalStateException("MediaPlayer released");
            LeftVolume = leftVolume;
            RightVolume = rightVolume;
        }

        public void Release() => state = State.Released;
    }
}
