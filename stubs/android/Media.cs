// Part of the stand-in for the Android platform (Mono.Android and the support library): media player, audio focus, network and Wi-Fi.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using AndroidDevice;

namespace Android.Media
{
    public enum Stream { Music = 3 }
    public enum AudioFocus { Gain = 1, Loss = -1, LossTransient = -2, LossTransientCanDuck = -3 }
    public enum AudioFocusRequest { Granted = 1 }
    public enum MediaError { Unknown = 1 }

    public class AudioManager : Java.Lang.Object
    {
        internal AudioManager() { }

        public AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener l, Stream streamType, AudioFocus durationHint)
        {
            // Every request is granted here, and only the latest listener is kept for the device.
            // Android can refuse focus, for instance during a call.
            Device.Need.FocusListener = l;
            return AudioFocusRequest.Granted;
        }

        public interface IOnAudioFocusChangeListener
        {
            void OnAudioFocusChange(AudioFocus focusChange);
        }
    }

    public class MediaPlayer : Java.Lang.Object
    {
        readonly Device device = Device.Need;
        bool prepared, playing, released;
        long position, since;
        internal string Source;
        internal Stream StreamType;
        internal WakeLockFlags WakeMode;
        internal float Volume = 1;

        public MediaPlayer() => device.PlayerList.Add(this);

        public event EventHandler Prepared;
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler<BufferingUpdateEventArgs> BufferingUpdate;

        public bool IsPlaying => playing;
        public int Duration { get; private set; }
        public int CurrentPosition => (int)Math.Min(Duration, position + (playing ? device.Now - since : 0));

        public void SetAudioStreamType(Stream streamtype) => StreamType = streamtype;
        public void SetWakeMode(Context context, WakeLockFlags mode) => WakeMode = mode;
        public void SetVolume(float leftVolume, float rightVolume) => Volume = Math.Max(leftVolume, rightVolume);

        // Set off the calling thread, as Xamarin.Android does.
        public Task SetDataSourceAsync(Context context, Android.Net.Uri uri) => Task.Run(() => { Source = uri.ToString(); });

        public void PrepareAsync()
        {
            var source = Source;
            Task.Run(async () =>
            {
                try
                {
                    long length;
                    if (source.StartsWith("http://") || source.StartsWith("https://"))
                    {
                        using var http = new HttpClient();
                        using var stream = await http.GetStreamAsync(source);
                        var buffer = new byte[81920];
                        int n;
                        for (length = 0; (n = await stream.ReadAsync(buffer)) > 0; length += n) { }
                    }
                    else length = new FileInfo(source.StartsWith("file://") ? new System.Uri(source).LocalPath : source).Length;
                    device.Post(() =>
                    {
                        if (released) return;
                        // Duration comes from the byte count as if the media were 128 kbit/s,
                        // whereas Android reads it from the media: 16,000 bytes give 16,000 * 8 /
                        // 128 = 1,000 ms.
                        Duration = (int)(length * 8 / 128);
                        prepared = true;
                        Prepared?.Invoke(this, EventArgs.Empty);
                        BufferingUpdate?.Invoke(this, new BufferingUpdateEventArgs(100));
                    });
                }
                catch (Exception e)
                {
                    Android.Util.Log.Debug("MediaPlayer", source + ": " + e.Message);
                    device.Post(() => { if (!released) Error?.Invoke(this, new ErrorEventArgs(MediaError.Unknown)); });
                }
            });
        }

        public void Start()
        {
            if (playing) return;
            if (!prepared)
            {
                // As on Android, start before prepared is an invalid operation that the error
                // listener hears of.
                device.Post(() => { if (!released) Error?.Invoke(this, new ErrorEventArgs(MediaError.Unknown)); });
                return;
            }
            playing = true;
            since = device.Now;
        }

        public void Pause()
        {
            if (!playing) return;
            position = CurrentPosition;
            playing = false;
        }

        public void Stop()
        {
            Pause();
            prepared = false;
        }

        public void SeekTo(int msec)
        {
            position = Math.Clamp(msec, 0, Duration);
            since = device.Now;
        }

        public void Release()
        {
            Stop();
            released = true;
            device.PlayerList.Remove(this);
        }

        public class ErrorEventArgs : EventArgs
        {
            internal ErrorEventArgs(MediaError what) => What = what;
            public MediaError What { get; }
        }

        public class BufferingUpdateEventArgs : EventArgs
        {
            internal BufferingUpdateEventArgs(int percent) => Percent = percent;
            public int Percent { get; }
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) => this.text = text;
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }
        public NetworkInfo ActiveNetworkInfo => Device.Need.NetworkUp ? new NetworkInfo() : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo() { }
        /// <summary>
        /// Always true here, whereas Android reports whether the active network is in fact
        /// connected.
        /// </summary>
        public bool IsConnected => true;
    }
}

namespace Android.Net.Wifi
{
    public enum WifiMode { Full = 1 }

    public class WifiManager : Java.Lang.Object
    {
        internal WifiManager() { }
        public WifiLock CreateWifiLock(WifiMode lockType, string tag) => new WifiLock(tag);

        public class WifiLock : Java.Lang.Object
        {
            internal readonly string Tag;
            internal WifiLock(string tag) => Tag = tag;
            public bool IsHeld { get; private set; }
            /// <summary>
            /// Acquire and Release only set a flag, with no count. Android's Wi-Fi locks are
            /// reference-counted by default, so there two Acquire calls need two Release calls.
            /// </summary>
            public void Acquire() => IsHeld = true;
            public void Release() => IsHeld = false;
        }
    }
}
