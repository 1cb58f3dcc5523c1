/*
 * Gives bound clients the service and its player, downloader and feed controllers. Disposing it
 * stops playback, lets the download queue end after its current file and stops the service.
 */
using Android.OS;

namespace RallaVex.Services
{
    public sealed class IxtarexBinder : Binder
    {
        private IxtarexService mService;
        private bool mIsAlive;

        public IxtarexBinder(IxtarexService service, PlayerController player, DownloadController download, RSSController rss)
        {
            mService = service;
            Player = player;
            Downloader = download;
            Rss = rss;
            mIsAlive = true;
        }

        public PlayerController Player { get; private set; }
        public DownloadController Downloader { get; private set; }
        public RSSController Rss { get; private set; }
        
        /// <summary>
        /// Reports false once Dispose has run.
        /// </summary>
        public override bool IsBinderAlive
        {
            get
            {
                return mIsAlive;
            }
        }

        public IxtarexService GetService()
        {
            return mService;
        }

        protected override void Dispose(bool disposing)
        {
            // Marked dead first, so IsBinderAlive already reads false while the controllers and
            // the service shut down.
            mIsAlive = false;

            Player.Dispose();
            Downloader.IsAllowedToDownload = false;

            if (mService != null)
            {
                mService.StopSelf();
            }

            base.Dispose(disposing);
        }
    }
}
