/*
 * Plays one podcast episode at a time by streaming its audio URL through an Android MediaPlayer,
 * and reacts to audio focus changes. PlayPodcast stops any previous player, then creates a new one
 * and prepares it asynchronously. The Prepared handler starts playback and takes a Wi-Fi lock; the
 * Error handler and Stop release the player and the lock. Stop clears the current episode and
 * refreshes the service notification, so the notification follows every start and stop. Focus
 * handling pauses, ducks, stops or resumes the same player, and mPausedByFocus separates a focus
 * pause from a pause the user made.
 */
using Android.Content;
using Android.Media;
using Android.Net.Wifi;
using RallaVex.RallaVexDataBase;
using System;

namespace RallaVex.Services
{
    public sealed class PlayerController : Java.Lang.Object, AudioManager.IOnAudioFocusChangeListener
    {
        private MediaPlayer mMediaPlayer;
        /// <summary>
        /// Kept across players and applied to each new one when it is prepared; it is also the
        /// level restored after ducking.
        /// </summary>
        private float mVolume = 0.5f;

        private WifiManager.WifiLock mWifiLock;
        /// <summary>
        /// Set when a transient focus loss paused playback, so that only the returning focus
        /// resumes it; a pause the user made stays.
        /// </summary>
        private bool mPausedByFocus;

        private IxtarexService ServiceController { get; set; }

        public PlayerController(IxtarexService service)
        {
            ServiceController = service;
        }

        public int BufferDownloadPercent { get; private set; }
        public PodcastTable CurrentPodcast
        {
            get; private set;
        }

        public bool IsPlaying
        {
            get
            {
                if (mMediaPlayer == null)
                {
                    return false;
                }

                return mMediaPlayer.IsPlaying;
            }
        }

        public void Stop()
        {
            if (mMediaPlayer != null)
            {
                // Stop is called only on a live, playing player; a paused or still-preparing one
                // goes straight to Release.
                if (mMediaPlayer.Handle != IntPtr.Zero && mMediaPlayer.IsPlaying)
                {
                    try
                    {
                        mMediaPlayer.Stop();
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine("Error in STOP: " + e.Message);
                    }
                }

                mMediaPlayer.Release();
                // The episode is cleared only when a player existed; a call with no player keeps
                // CurrentPodcast.
                CurrentPodcast = null;
            }

            mMediaPlayer = null;
            mPausedByFocus = false;
            ServiceController.SetOrUpdateNotification();
            ReleaseWifiLock();
        }

        public void Seek(int seek)
        {
            // Seeking is ignored while the player is paused or preparing.
            if (mMediaPlayer != null && mMediaPlayer.IsPlaying)
            {
                mMediaPlayer.SeekTo(seek);
            }
        }

        public float Volume
        {
            get
            {
                return mVolume;
            }

            set
            {
                // Clamped to 0..1, e.g. 1.5 is stored as 1.0 and -0.2 as 0; a live player gets the
                // new level at once.
                if (value > 1.0)
                {
                    value = 1.0f;
                }

                if (value < 0)
                {
                    value = 0f;
                }

                if (mMediaPlayer != null)
                {
                    mMediaPlayer.SetVolume(value, value);
                }

                mVolume = value;
            }
        }

        public int CurrentPosition
        {
            get
            {
                // Reads 0 whenever the player is paused, not only when there is no player.
                if (mMediaPlayer == null || !mMediaPlayer.IsPlaying)
                {
                    return 0;
                }

                return mMediaPlayer.CurrentPosition;
            }
        }

        public int Duration
        {
            get
            {
                // Like CurrentPosition, this reads 0 while the player is paused or preparing.
                if (mMediaPlayer == null || !mMediaPlayer.IsPlaying)
                {
                    return 0;
                }

                return mMediaPlayer.Duration;
            }
        }

        /// <summary>
        /// Does nothing when there is no player; otherwise it flips the player's state and takes or
        /// drops the Wi-Fi lock to match.
        /// </summary>
        public void PlayPause()
        {
            if (mMediaPlayer != null && mMediaPlayer.IsPlaying)
            {
                mMediaPlayer.Pause();
                ReleaseWifiLock();
            }
            else if(mMediaPlayer != null && !mMediaPlayer.IsPlaying)
            {
                mMediaPlayer.Start();
                AcquireWifiLock();
            }
        }

        public async void PlayPodcast(PodcastTable podcast)
        {
            string url = podcast.AudioUrl;

            // Stop releases any previous player first; its notification update is followed by a
            // second one that shows the new episode.
            Stop();
            CurrentPodcast = podcast;
            ServiceController.SetOrUpdateNotification();
            BufferDownloadPercent = 0;
            ((AudioManager)ServiceController.GetSystemService(Context.AudioService)).RequestAudioFocus(this, Android.Media.Stream.Music, AudioFocus.Gain);

            mMediaPlayer = new MediaPlayer();
            // Set the audio attributes
            mMediaPlayer.SetAudioStreamType(Android.Media.Stream.Music);
            // Partial wake mode keeps the CPU running while audio plays with the screen off.
            mMediaPlayer.SetWakeMode(ServiceController, Android.OS.WakeLockFlags.Partial);

            // A freshly prepared player is not playing, so PlayPause starts it and takes the Wi-Fi
            // lock; the extra AcquireWifiLock finds the lock held and does nothing.
            mMediaPlayer.Prepared += (s, e) =>
            {
                mMediaPlayer.SetVolume(mVolume, mVolume);
                PlayPause();
                AcquireWifiLock();
            };

            // Any playback error releases the player and clears the episode through Stop.
            mMediaPlayer.Error += (s, e) =>
            {
                Console.WriteLine("Error in playback resetting: " + e.What);
                Stop();
            };

            mMediaPlayer.BufferingUpdate += (s,e) =>
            {
                BufferDownloadPercent = e.Percent;
            };

            // The data source is set asynchronously; PrepareAsync must come after it completes,
            // and only on this player: a stop or another episode meanwhile has replaced it.
            var player = mMediaPlayer;
            await mMediaPlayer.SetDataSourceAsync(
                ServiceController,
                Android.Net.Uri.Parse(url));

            if (player != mMediaPlayer)
            {
                return;
            }

            mMediaPlayer.PrepareAsync();
        }

        /// <summary>
        /// Creates the lock lazily and acquires it only when it is not held, so repeated calls
        /// leave a single hold.
        /// </summary>
        private void AcquireWifiLock()
        {
            if (mWifiLock == null)
            {
                WifiManager wifiManager = (WifiManager)ServiceController.GetSystemService(Android.Content.Context.WifiService);
                mWifiLock = wifiManager.CreateWifiLock(WifiMode.Full, "ixtarex_wifi_lock");
            }

            if (!mWifiLock.IsHeld)
            {
                mWifiLock.Acquire();
            }
        }

        /// <summary>
        /// Drops the lock object after releasing it, so the next AcquireWifiLock creates a fresh
        /// one.
        /// </summary>
        private void ReleaseWifiLock()
        {
            if (mWifiLock == null)
            {
                return;
            }
            mWifiLock.Release();
            mWifiLock = null;
        }

        /// <summary>
        /// Full loss stops playback; transient loss pauses playing audio until focus returns;
        /// ducking drops volume to 0.1 until focus returns, when mVolume is restored.
        /// </summary>
        public void OnAudioFocusChange(AudioFocus focusChange)
        {
            switch (focusChange)
            {
                case AudioFocus.Gain:
                    {
                        if (CurrentPodcast == null)
                        {
                            Stop();
                            return;
                        }

                        // PlayPodcast assigns mMediaPlayer before its first await, so the lines
                        // below see the new player. Its Stop also resets mPausedByFocus, so for
                        // that player only the volume is set here.
                        if (mMediaPlayer == null)
                        {
                            // PlayPodcast does not finish preparing before returning; its
                            // Prepared handler starts playback.
                            PlayPodcast(CurrentPodcast);
                        }

                        // Only a player that the focus loss paused is started again, which also
                        // takes the Wi-Fi lock back.
                        if(mPausedByFocus && !mMediaPlayer.IsPlaying)
                        {
                            PlayPause();
                        }
                        mPausedByFocus = false;

                        mMediaPlayer.SetVolume(mVolume, mVolume);
                    }
                    break;
                case AudioFocus.Loss:
                    {
                        Stop();
                    }
                    break;

                case AudioFocus.LossTransient:
                    {
                        // Only a playing player is paused and flagged, so a pause the user made
                        // before the loss is not resumed on Gain.
                        if (IsPlaying)
                        {
                            PlayPause();
                            mPausedByFocus = true;
                        }
                    }
                    break;
                case AudioFocus.LossTransientCanDuck:
                    {
                        if (IsPlaying)
                        {
                            // The 0.1 level is not written to mVolume, so Gain can restore the
                            // user's level.
                            mMediaPlayer.SetVolume(0.1f, 0.1f);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Releases everything through Stop; the binder calls this when it is disposed.
        /// </summary>
        public void Dispose()
        {
            Stop();
            mMediaPlayer = null;
        }
    }
}
