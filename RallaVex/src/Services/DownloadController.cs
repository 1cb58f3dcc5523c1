/*
 * Keeps a queue of podcast episodes and downloads their audio files one at a time into the public
 * Downloads folder. AddPodcastToQueue appends an episode whose Id is not already queued and then
 * calls StartDownloadAsync. That method runs a single loop: it takes the head of the queue, awaits
 * its download, then removes it and records the outcome. IsDownloadingPodcast marks the head as in
 * flight, which is why RemoveAt refuses index 0 during that time. Setting IsAllowedToDownload to
 * false ends the loop only after the current file finishes, and adding a new episode sets it back
 * to true.
 */
using RallaVex.RallaVexDataBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace RallaVex.Services
{
    public sealed class DownloadController
    {
        public bool IsDownloadingPodcast { get; set; }

        public bool IsAllowedToDownload { get; set; } = true;
        private List<PodcastTable> DownloadPodcast { get; set; } = new List<PodcastTable>();
        /// <summary>
        /// One entry per finished download, in completion order: true when the file was written,
        /// false when the download failed or its target was refused.
        /// </summary>
        private List<bool> DownloadPodcastSuccess { get; set; } = new List<bool>();

        private bool IsDownloadLoopRunning { get; set; }

        /// <summary>
        /// Returns false instead of removing the head while it downloads, because the loop removes
        /// index 0 itself when that download ends and would otherwise drop the wrong episode.
        /// </summary>
        public bool RemoveAt(int index)
        {
            lock (DownloadPodcast)
            {
                if (IsDownloadingPodcast && index == 0)
                {
                    return false;
                }

                DownloadPodcast.RemoveAt(index);

                return true;
            }
        }

        public List<PodcastTable> GetPodcastDownloading()
        {
            // A copy, so callers can enumerate it while the loop removes finished entries.
            return new List<PodcastTable>(DownloadPodcast);
        }

        public async void StartDownloadAsync()
        {
            // Only one loop may run; a second call returns at once, and the running loop still
            // picks up new entries because it rechecks Count on each pass.
            if (IsDownloadLoopRunning || DownloadPodcast.Count < 1)
            {
                return;
            }

            IsDownloadLoopRunning = true;
            while (DownloadPodcast.Count > 0 && IsAllowedToDownload)
            {
                var podcast = DownloadPodcast[0];
                var blockTask = Download_WebClient_Async(podcast);
                IsDownloadingPodcast = true;
                bool success = await blockTask;

                // Remove from list
                DownloadPodcast.RemoveAt(0);
                DownloadPodcastSuccess.Add(success);
                IsDownloadingPodcast = false;
            }

            IsDownloadLoopRunning = false;
        }

        public void AddPodcastToQueue(PodcastTable podcast)
        {
            bool exist = false;
            DownloadPodcast.ForEach((p) =>
            {
                if (p.Id == podcast.Id)
                {
                    exist = true;
                }
            });

            if (!exist)
            {
                // Si se vaciar la cola y se puebla de nuevo asi mismo descarga de nuevo
                IsAllowedToDownload = true;

                lock (DownloadPodcast)
                {
                    DownloadPodcast.Add(podcast);
                }
            }

            StartDownloadAsync();
        }

        /// <summary>
        /// The file name is the part of AudioUrl from its first "CG-" onward, e.g.
        /// ".../CG-E12-2015.mp3" is saved as Downloads/CG-E12-2015.mp3. A URL without "CG-" makes
        /// Substring throw, which is logged and returns false like any other failure.
        /// </summary>
        private async Task<bool> Download_WebClient_Async(PodcastTable pod)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    string path = pod.AudioUrl.Substring(pod.AudioUrl.IndexOf("CG-"));

                    string dir = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
                    // The resolved target must start with the Downloads path plus a separator, so
                    // a name whose ".." segments climb out of the folder is refused and counted as
                    // a failed download.
                    string baseDir = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    path = Path.GetFullPath(dir + "/" + path);

                    if (!path.StartsWith(baseDir, StringComparison.Ordinal))
                    {
                        Android.Util.Log.Debug("", "Download target outside of downloads directory: " + pod.AudioUrl);
                        return false;
                    }

                    await client.DownloadFileTaskAsync(new Uri(pod.AudioUrl), path);
                }
            }
            catch (Exception err)
            {
                Android.Util.Log.Debug("", err.Message);
                return false;
            }

            return true;
        }

        private bool isExternalStorageWritable()
        {
            string state = Android.OS.Environment.ExternalStorageState;
            if (Android.OS.Environment.MediaMounted.Equals(state))
            {
                return true;
            }
            return false;
        }

        private bool isExternalStorageReadable()
        {
            string state = Android.OS.Environment.ExternalStorageState;
            if (Android.OS.Environment.MediaMounted.Equals(state) || Android.OS.Environment.MediaMountedReadOnly.Equals(state))
            {
                return true;
            }
            return false;
        }

    }
}
