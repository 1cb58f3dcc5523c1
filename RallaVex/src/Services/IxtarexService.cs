/*
 * Runs as a foreground Android service that owns the player, the download queue and the feed
 * reader, and responds to four intent actions. Each start command first refreshes the feed when a
 * network is connected. It then dispatches on the action: play an episode passed as a parcelable
 * extra, toggle play and pause, stop, or queue an episode for download. Every start, and every
 * player stop or new episode, rebuilds the notification and re-enters foreground mode. Bound
 * clients get one shared binder that carries the same controller instances.
 */
using Android.App;
using Android.Content;
using Android.Net;
using RallaVex.RallaVexDataBase;

namespace RallaVex.Services
{
    [Service]
    [IntentFilter(new string[] { IXTAREX_ACTION_DOWNLOAD, IXTAREX_ACTION_PLAY, IXTAREX_ACTION_STOP, IXTAREX_ACTION_PODCAST })]
    public sealed class IxtarexService : Service
    {
        public const string IXTAREX_ACTION_PODCAST = "com.evberia.podcast.PrideFen.PODCAST";
        public const string IXTAREX_ACTION_PLAY = "com.evberia.podcast.PrideFen.PLAYPAUSE";
        public const string IXTAREX_ACTION_STOP = "com.evberia.podcast.PrideFen.STOP";
        public const string IXTAREX_ACTION_DOWNLOAD = "com.evberia.podcast.PrideFen.DOWNLOAD";

        private PlayerController mPlayerController;
        private PlayCommandHead mPlayCommandHead;

        // Created on first use and kept, so the binder and the start commands share one player.
        internal PlayerController PlayerControl
        {
            get
            {
                return mPlayerController ?? (mPlayerController = new PlayerController(this));
            }
        }

        private PlayCommandHead PlayFloatCommand
        {
            get
            {
                return mPlayCommandHead ?? (mPlayCommandHead = new PlayCommandHead(this));
            }
        }

        private DownloadController DownloadControl { get; set; } = new DownloadController();
        private RSSController RSSController { get; set; } = new RSSController();

        private IxtarexBinder mIxtarexBinder;
        public override Android.OS.IBinder OnBind(Intent intent)
        {
            // Built on the first bind and returned to every later bind, so all clients see the
            // same controllers.
            return mIxtarexBinder ?? (mIxtarexBinder = new IxtarexBinder(this, PlayerControl, DownloadControl, RSSController));
        }

        public bool IsNetworkAvailable
        {
            get
            {
                ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(Android.Content.Context.ConnectivityService);
                Android.Net.NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
                return (activeConnection != null) && activeConnection.IsConnected;
            }
        } 

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            if (IsNetworkAvailable)
            {
                RSSController.BeginReadXMLStreamAsync();
            }

            // A sticky service restarted by the system receives a null intent, so in that case
            // only the feed refresh and the notification run.
            if (intent != null && intent.Action != null)
            {
                switch (intent.Action)
                {
                    case IXTAREX_ACTION_PODCAST:
                        {
                            // The episode extra is keyed by the action string itself; when the key
                            // is missing, nothing happens.
                            if (intent.Extras != null && intent.Extras.ContainsKey(IXTAREX_ACTION_PODCAST))
                            {
                                PodcastTable podcast = (intent.Extras.GetParcelable(IXTAREX_ACTION_PODCAST)) as PodcastTable;
                                PlayerControl.PlayPodcast(podcast);
                                PlayFloatCommand.Show();
                            }
                        }
                        break;
                    case IXTAREX_ACTION_PLAY:
                        {
                            PlayerControl.PlayPause();
                        }
                        break;
                    case IXTAREX_ACTION_STOP:
                        {
                            PlayerControl.Stop();
                        }
                        break;
                    case IXTAREX_ACTION_DOWNLOAD:
                        {
                            if (intent.Extras != null && intent.Extras.ContainsKey(IXTAREX_ACTION_DOWNLOAD))
                            {
                                var podcast = intent.Extras.GetParcelable(IXTAREX_ACTION_DOWNLOAD) as PodcastTable;
                                DownloadControl.AddPodcastToQueue(podcast);
                            }
                        }
                        break;
                }
            }

            SetOrUpdateNotification();

            // Sticky asks the system to recreate the service after it is killed.
            return StartCommandResult.Sticky;
        }

        // Called from here and from the player; StartForeground with the same id each time
        // replaces the earlier notification instead of adding another. Tapping it opens
        // MainActivity.
        internal void SetOrUpdateNotification()
        {
            // With a current episode the text reads title-year: description, e.g. "CG12-2015:
            // Guests"; otherwise it is a fixed contact line.
            Intent intent = new Intent(this, typeof(MainActivity));
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.UpdateCurrent);

            // Set the info for the views that show in the notification panel.
            var notification = new Notification.Builder(this)        // Constructor
                            .SetContentIntent(pendingIntent)            // Intent
                            .SetContentTitle("RallaVex Podcast")    // Title
                            .SetContentText(
                                PlayerControl.CurrentPodcast != null 
                                    ? string.Format("{0}-{1}: {2}", PlayerControl.CurrentPodcast.Title, PlayerControl.CurrentPodcast.Year, PlayerControl.CurrentPodcast.Description) 
                                    : "www.rallavex.example   @rallavex")  // Text
                            .SetSmallIcon(Resource.Drawable.ic_notify) // Icon
                            .Build();

            // Start service put app in foreground mode
            StartForeground(210, notification);
        }

        // Stops and releases the player, removes the floating control and lets the download loop
        // end after its current file.
        public override void OnDestroy()
        {
            PlayerControl.Stop();
            PlayFloatCommand.Dispose();
            DownloadControl.IsAllowedToDownload = false;

            base.OnDestroy();
        }
    }
}
