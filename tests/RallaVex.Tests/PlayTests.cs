/*
 * Follows episodes from the served feed into the database and on to playback: feed merging, no
 * network, failed fetches, row taps, the details dialog, service intents, the floating head button
 * and audio focus. Feed and ThreeEpisodes set up the served data and LaunchWithEpisodes starts the
 * app. Checks read state back through Control.Player, Control.Rss, Control.Downloader,
 * Device.Players, the notification text and the Media log line. Some tests turn a served file into
 * a pipe with Fifo, so the server blocks until the test writes it; that keeps a prepare in flight
 * while the test acts.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Media;
using RallaVex.RallaVexDataBase;
using RallaVex.Services;
using Xunit;

namespace RallaVex.Tests
{
    public class PlayTests : AppTest
    {
        [Fact]
        public void FeedEpisodesAreMergedIntoTheList()
        {
            // Five feed items go in, but only CG1 and CG2 come out as episodes, and in that order
            // although the feed lists CG2 first. The item without audio, the title without " - "
            // and the CG-X9 file are not stored, yet all five count as blog posts.
            Feed(16000,
                ("Programa 2 - Los cometas", "CG-E2-2005.mp3"),
                ("Una noticia del blog", null),
                ("Programa sin guion", "CG-E7-2005.mp3"),
                ("Programa raro - sin numero", "CG-X9-2005.mp3"),
                ("Programa 1 - La luna", "CG-E1-2005.mp3"));
            LaunchWithEpisodes(2);

            Assert.Contains(Text(Resource.String.MENSAJE_PODCAST_ACTUALIZADO), Device.Toasts);
            Assert.Contains("La luna", Device.Screen());
            using var db = Db();
            Assert.Equal(new[] { "CG1", "CG2" }, db.Table<PodcastTable>().ToList().Select(p => p.Title));
            Assert.Equal(5, Control.Rss.Blogposts.Count);

            // A second start reads the same feed: nothing is inserted twice.
            Relaunch();
            // The relaunch waits for the list before counting, so a duplicate insert from the
            // second fetch would show as more than two rows.
            Assert.True(Device.RunUntil(() => Device.Screen().Contains("[ CG2 - 2005 ]")));
            using var db2 = Db();
            Assert.Equal(2, db2.Table<PodcastTable>().Count());
        }

        [Fact]
        public void NoNetworkNoFetch()
        {
            ThreeEpisodes();
            // With the network off, no rss2 feed request is made and the seeded episodes are not
            // listed, so the list comes from a fetch.
            Launch(network: false);
            Device.Run(500);

            Assert.DoesNotContain(Server.Requests, r => r.Contains("feed=rss2"));
            Assert.DoesNotContain("[ CG1 - 2005 ]", Device.Screen());
        }

        [Fact]
        public void FailedFetchLeavesTheListsAndAllowsTheNext()
        {
            Launch();
            // With nothing seeded, the first fetch finishes, IsRunning false, with no podcasts.
            // After seeding, the STOP intent is followed by a fetch that finds all four, so the
            // failure did not block the next one.
            Assert.True(Device.RunUntil(() => Server.Requests.Any(r => r.Contains("feed=rss2")) && !Control.Rss.IsRunning));
            Assert.Empty(Control.Rss.Podcasts);

            ThreeEpisodes();
            Device.SendIntent(IxtarexService.IXTAREX_ACTION_STOP);
            Assert.True(Device.RunUntil(() => Control.Rss.Podcasts.Count == 4));
        }

        [Fact]
        public void TappingAnEpisodePlaysIt()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);

            Device.ClickRow("viewPodcastList", 1);

            Assert.True(Device.RunUntil(() => Playing("CG2")), Device.Screen());
            Assert.Contains(Text(Resource.String.MENSAJE_ESCUCHANDO_PODCAST), Device.Toasts);
            Assert.Equal("CG2-2005: Los cometas", Device.NotificationText);
            // The Media line records CG2's audio URL and then the playing state.
            Assert.StartsWith("media: http://rallavex.example/audio/CG-E2-2005.mp3 playing", Media);

            // A stop, or another episode, while the data source is still being set.
            using (var db = Db())
            {
                var first = db.Table<PodcastTable>().First(p => p.Title == "CG1");
                // Stop right after PlayPodcast, while the source is still being set, must leave no
                // player after 300 ms. Two PlayPodcast calls in a row must end on the later one,
                // CG3, and still be on it after another 300 ms.
                Control.Player.PlayPodcast(first);
                Control.Player.Stop();
                Device.Run(300);
                Assert.Empty(Device.Players);
                Control.Player.PlayPodcast(first);
                Control.Player.PlayPodcast(db.Table<PodcastTable>().First(p => p.Title == "CG3"));
            }
            Assert.True(Device.RunUntil(() => Playing("CG3")), Device.Screen());
            Device.Run(300);
            Assert.True(Playing("CG3"));
        }

        [Fact]
        public void DetailsDialogPlaysQueuesFavouritesAndShares()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);

            // A long click opens the details dialog; buttonSave sets IsFavorite on the row with Id
            // 1 and the row shows [star_ok].
            Device.LongClickRow("viewPodcastList", 0);
            Assert.Contains("La luna", Device.Screen());
            Device.Tap("buttonSave");
            using (var db = Db())
                Assert.Equal(1, db.Get<PodcastTable>(1L).IsFavorite);
            Assert.Contains("[star_ok]", Device.Screen());

            Device.LongClickRow("viewPodcastList", 0);
            Device.Tap("buttonShare");
            // The shared text carries the title and the episode's audio URL.
            Assert.Contains("titulado CG1 aqui http://rallavex.example/audio/CG-E1-2005.mp3", Device.SharedTexts.Last());

            Device.Back();
            Device.LongClickRow("viewPodcastList", 2);
            Device.Tap("buttonDownload");
            // Downloads land in DataDir/Download under the audio file's own name.
            var file = Path.Combine(DataDir, "Download", "CG-E3-2005.mp3");
            Assert.True(Device.RunUntil(() => File.Exists(file) && !Control.Downloader.IsDownloadingPodcast));

            Device.LongClickRow("viewPodcastList", 1);
            Device.Tap("buttonPlay");
            Assert.True(Device.RunUntil(() => Playing("CG2")));
        }

        [Fact]
        public void NotificationAndServiceActions()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            PlayRow(0, "CG1");

            // Each PLAY intent toggles between pause and play, like the panel button.
            Device.SendIntent(IxtarexService.IXTAREX_ACTION_PLAY);
            Assert.False(Control.Player.IsPlaying);
            Device.SendIntent(IxtarexService.IXTAREX_ACTION_PLAY);
            Assert.True(Control.Player.IsPlaying);

            Menu("blogBtn");
            Assert.True(Device.RunUntil(() => Device.TopActivity is BlogActivity));
            // Tapping the notification brings MainActivity back to the top from the blog screen.
            Device.TapNotification();
            Assert.True(Device.RunUntil(() => Device.TopActivity is MainActivity));

            // STOP clears the current podcast and puts back the idle notification text that
            // StartTests sees at start.
            Device.SendIntent(IxtarexService.IXTAREX_ACTION_STOP);
            Assert.Null(Control.Player.CurrentPodcast);
            Assert.Equal("www.rallavex.example   @rallavex", Device.NotificationText);
        }

        [Fact]
        public void FloatingButtonTogglesOnATapAndMovesOnADrag()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            PlayRow(0, "CG1");

            Device.Tap("HeadBtnPlayStop");
            Assert.False(Control.Player.IsPlaying);

            // A drag of 200 by 300, from (10,10) to (210,310), moves the button to x=200 y=300
            // without toggling playback.
            Device.Drag("HeadBtnPlayStop", 10, 10, 210, 310);
            Assert.False(Control.Player.IsPlaying);
            Assert.Contains("x=200 y=300", Device.Screen());

            Device.Tap("HeadBtnPlayStop");
            Assert.True(Control.Player.IsPlaying);
        }

        [Fact]
        public void AudioFocusChangesPauseDuckAndStop()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            PlayRow(0, "CG1");
            var player = Device.Players.Single();

            Device.SendAudioFocus(AudioFocus.LossTransient);
            Assert.False(player.IsPlaying);
            // A second transient loss changes nothing. The gain after it resumes play, because
            // this pause came from focus and not from the user.
            Device.SendAudioFocus(AudioFocus.LossTransient);
            Assert.False(player.IsPlaying);
            Device.SendAudioFocus(AudioFocus.Gain);
            Assert.True(player.IsPlaying);

            // A pause the user made stays through a short loss and the gain after it.
            Device.SendIntent(IxtarexService.IXTAREX_ACTION_PLAY);
            Device.SendAudioFocus(AudioFocus.LossTransient);
            Device.SendAudioFocus(AudioFocus.Gain);
            Assert.False(player.IsPlaying);
            Device.SendIntent(IxtarexService.IXTAREX_ACTION_PLAY);

            // Ducking drops the volume to 0.10; the gain restores 0.50.
            Device.SendAudioFocus(AudioFocus.LossTransientCanDuck);
            Assert.EndsWith("volume 0.10", Media);
            Device.SendAudioFocus(AudioFocus.Gain);
            Assert.EndsWith("volume 0.50", Media);

            // Focus that comes back while an episode is still preparing leaves it to start.
            var audio = Path.Combine(WebData, "audio", "CG-E2-2005.mp3");
            // The pipe keeps CG2 preparing while the gain arrives. Writing it from another task
            // lets the server answer, and release.Wait ensures the write has finished before the
            // next step.
            Fifo(audio);
            Device.ClickRow("viewPodcastList", 1);
            Device.SendAudioFocus(AudioFocus.Gain);
            var release = Task.Run(() => File.WriteAllBytes(audio, new byte[16000]));
            Assert.True(Device.RunUntil(() => Playing("CG2")), Device.Screen());
            release.Wait();

            // A full loss stops playback and releases the player.
            Device.SendAudioFocus(AudioFocus.Loss);
            Assert.False(Control.Player.IsPlaying);
            Assert.Empty(Device.Players);
            // Ducking with no player left changes nothing.
            Device.SendAudioFocus(AudioFocus.LossTransientCanDuck);
            Assert.Null(Media);
        }
    }
}
