/*
 * Tests the Twitter screen's fetch, hour-long cache and failure handling, and the download queue
 * fed from the details dialog or the DOWNLOAD service action. Statuses writes the served user
 * timeline, Timelines counts the timeline requests the server has seen, and Saved parses
 * TwitterSaved from the Config table. Tests push that time two hours back to force a refetch.
 * Pipes made with Fifo hold a timeline or a download open on the server until the test writes the
 * file.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Views;
using RallaVex.RallaVexDataBase;
using RallaVex.Services;
using Xunit;

namespace RallaVex.Tests
{
    public class TwitterDownloadTests : AppTest
    {
        /// <summary>
        /// Writes one status per argument, with ids from 1 and screen_name rallavex, plus a fixed
        /// id 99 status from another account that the screen must leave out. Texts go in unescaped,
        /// so they cannot hold quotes or backslashes.
        /// </summary>
        void Statuses(params string[] rallavex)
        {
            Directory.CreateDirectory(Path.Combine(WebData, "twitter"));
            var all = rallavex.Select((t, i) => $"{{\"id\":{i + 1},\"text\":\"{t}\",\"user\":{{\"screen_name\":\"rallavex\"}}}}")
                .Append("{\"id\":99,\"text\":\"De otra cuenta\",\"user\":{\"screen_name\":\"otra\"}}");
            File.WriteAllText(Path.Combine(WebData, "twitter", "statuses.json"), "[" + string.Join(",", all) + "]");
        }

        int Timelines => Server.Requests.Count(r => r.Contains("user_timeline"));

        DateTime Saved()
        {
            using var db = Db();
            // TwitterSaved is text in yyyy-MM-dd HH:mm:ss; ParseExact with the invariant culture
            // throws on any other form.
            return DateTime.ParseExact(db.Table<ConfigTable>().Single().TwitterSaved, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void TwitterShowsTheStatusesAndKeepsThemForAnHour()
        {
            Statuses("Hola desde rallavex");
            Launch();
            Menu("twitterBtn");
            Assert.True(Device.RunUntil(() => Device.TopActivity is TwitterActivity && Device.Screen().Contains("Hola desde rallavex")), Device.Screen());
            Assert.DoesNotContain("De otra cuenta", Device.Screen());
            // One request and one stored row: only the rallavex status is kept.
            Assert.Equal(1, Timelines);
            using (var db = Db())
                Assert.Equal("Hola desde rallavex", db.Table<TwitterTable>().Single().Title);

            // Within the hour the stored statuses are shown without a request.
            Statuses("Hola desde rallavex", "Segundo tuit");
            Device.Back();
            Menu("twitterBtn");
            Assert.True(Device.RunUntil(() => Device.TopActivity is TwitterActivity && Device.Screen().Contains("Hola desde rallavex")));
            Assert.DoesNotContain("Segundo tuit", Device.Screen());
            Assert.Equal(1, Timelines);

            // After it, a reload fetches again, the button wobbles meanwhile and the saved time
            // moves on.
            using (var db = Db())
                db.Execute("update Config set TwitterSaved = ?", DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss"));
            bool wobbled = false;
            // Records, during the click, whether the button's screen line shows [animating].
            Device.FindView("twitter_button").Click += (s, e) => wobbled = Line("twitter_button").Contains("[animating]");
            Device.Tap("twitter_button");
            Assert.True(wobbled);
            Assert.True(Device.RunUntil(() => Device.Screen().Contains("Segundo tuit")));
            Assert.Equal(2, Timelines);
            // The saved time moves to now, within a minute either way, so the tap right after
            // finds it fresh and sends no request.
            Assert.InRange(Saved(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            Device.Tap("twitter_button");
            Device.Run(500);
            Assert.Equal(2, Timelines);
        }

        [Fact]
        public void TwitterFetchLeavesTheMainThreadFreeAndAFailureKeepsTheList()
        {
            Statuses("Hola desde rallavex");
            Launch();
            // The server blocks on a pipe for the timeline; the screen goes on meanwhile.
            var file = Path.Combine(WebData, "twitter", "statuses.json");
            var json = File.ReadAllText(file);
            Fifo(file);
            // The timer writes the JSON back after 4 s, releasing the blocked request. The menu
            // must open and the request go out within 3 s, before that release, so the fetch
            // cannot be holding the main thread.
            using (new Timer(_ => File.WriteAllText(file, json), null, 4000, Timeout.Infinite))
            {
                var clock = Stopwatch.StartNew();
                Menu("twitterBtn");
                Assert.True(Device.RunUntil(() => Timelines == 1));
                Assert.InRange(clock.ElapsedMilliseconds, 0, 3000);
                // A 10 s limit outlasts the 4 s block.
                Assert.True(Device.RunUntil(() => Device.Screen().Contains("Hola desde rallavex"), 10000), Device.Screen());
            }

            // A server that drops the timeline request fails the reload; the list and the stored
            // statuses stay.
            File.Delete(file);
            File.WriteAllText(file, "no es json");
            using (var db = Db())
                db.Execute("update Config set TwitterSaved = ?", DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss"));
            Device.Tap("twitter_button");
            // The wait ends once a second request has gone out and AnimateClock is false again,
            // meaning the reload is over.
            Assert.True(Device.RunUntil(() => Timelines > 1 && !((TwitterActivity)Device.TopActivity).AnimateClock));
            Assert.Contains("Hola desde rallavex", Device.Screen());
            using (var db = Db())
                Assert.Equal("Hola desde rallavex", db.Table<TwitterTable>().Single().Title);
        }

        [Fact]
        public void DownloadsQueueOneAfterAnother()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            // The first file is a pipe that the server blocks on, so its download stays at the head.
            var head = Path.Combine(WebData, "audio", "CG-E1-2005.mp3");
            Fifo(head);
            try
            {
                // Row 0 is tapped twice, but the queue holds CG1 only once: CG1, CG2, CG3.
                foreach (var row in new[] { 0, 0, 1, 2 })
                {
                    Device.LongClickRow("viewPodcastList", row);
                    Device.Tap("buttonDownload");
                }
                Menu("downloadBtn");
                Assert.True(Device.RunUntil(() => Device.TopActivity is DownloadActivity && Device.Screen().Contains("CG3")), Device.Screen());
                Assert.Equal(new[] { "CG1", "CG2", "CG3" }, Control.Downloader.GetPodcastDownloading().Select(p => p.Title));

                ((DownloadActivity)Device.TopActivity).RemovePodcast(0);
                Assert.True(Toasted(Resource.String.error_podcast_delete));
                Device.TapInRow("list", 1, "removebutton");
                Assert.Equal(new[] { "CG1", "CG3" }, Control.Downloader.GetPodcastDownloading().Select(p => p.Title));
                Assert.DoesNotContain("CG2", Device.Screen());
            }
            finally
            {
                // Writing the pipe lets the server answer; should no reader wait on it, opening
                // it for reading ends the write.
                var release = Task.Run(() => File.WriteAllBytes(head, new byte[16000]));
                if (!release.Wait(5000))
                    File.OpenRead(head).Dispose();
            }
            var download = Path.Combine(DataDir, "Download");
            Assert.True(Device.RunUntil(() => File.Exists(Path.Combine(download, "CG-E3-2005.mp3")) && !Control.Downloader.IsDownloadingPodcast));
            // CG1 finishes with the 16000 bytes written to the pipe, and the removed CG2 is never
            // fetched.
            Assert.Equal(16000, new FileInfo(Path.Combine(download, "CG-E1-2005.mp3")).Length);
            Assert.False(File.Exists(Path.Combine(download, "CG-E2-2005.mp3")));
        }

        [Fact]
        public void DownloadActionQueuesAndBadTargetsFailAlone()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            // Three targets with ids 100 to 102: a name without the CG- prefix and a path that
            // climbs out with ../ must fail without stalling the queue. Only CG-E2-2005.mp3 is
            // written, and no fuera.mp3 appears anywhere under Root.
            var urls = new[] { "http://rallavex.example/audio/sin-prefijo.mp3", "http://rallavex.example/audio/CG-/../../../fuera.mp3", "http://rallavex.example/audio/CG-E2-2005.mp3" };
            for (int i = 0; i < urls.Length; i++)
                Device.SendIntent(IxtarexService.IXTAREX_ACTION_DOWNLOAD, IxtarexService.IXTAREX_ACTION_DOWNLOAD,
                    new PodcastTable { Id = 100 + i, Title = "CG", AudioUrl = urls[i], Year = 2005 });

            var download = Path.Combine(DataDir, "Download");
            Assert.True(Device.RunUntil(() => File.Exists(Path.Combine(download, "CG-E2-2005.mp3")) && !Control.Downloader.IsDownloadingPodcast));
            Assert.Equal(new[] { "CG-E2-2005.mp3" }, Directory.GetFiles(download).Select(Path.GetFileName));
            Assert.Empty(Directory.GetFiles(Root, "fuera.mp3", SearchOption.AllDirectories));
        }
    }
}
