using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Android.Views;
using AndroidDevice;
using RallaVex.RallaVexDataBase;
using RallaVex.Services;
using SQLite;
using WebStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RallaVex.Tests
{
    /// <summary>
    /// One web stand-in for the whole run: the proxy setting is read once per process. Each test
    /// points it at a data folder of its own.
    /// </summary>
    static class Web
    {
        static readonly Lazy<Server> server = new Lazy<Server>(() =>
        {
            // The app and the server block pool threads (sqlite, the downloads); a larger pool
            // keeps the feed fetch from queueing behind them on a small machine.
            ThreadPool.SetMinThreads(16, 16);
            var s = new Server(Path.GetTempPath());
            s.Start();
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + s.Port);
            Environment.SetEnvironmentVariable("LINQTOTWITTER_BASE_URL", "http://127.0.0.1:" + s.Port + "/");
            // Warms the HTTP stack, so the first feed fetch is not slower than the app's start.
            try { WebRequest.Create("http://rallavex.example/").GetResponse().Dispose(); } catch (WebException) { }
            return s;
        });

        public static Server Server => server.Value;
    }

    public abstract class AppTest : IDisposable
    {
        protected readonly string Root = Directory.CreateTempSubdirectory("rallavex").FullName;
        protected Device Device;

        protected string WebData => Path.Combine(Root, "web");
        protected string DataDir => Path.Combine(Root, "device");
        protected Server Server => Web.Server;
        protected MainActivity Main;
        protected IxtarexBinder Control => Main.IxtarexControl;

        protected AppTest()
        {
            Directory.CreateDirectory(WebData);
            Server.DataDir = WebData;
            while (Server.Requests.TryDequeue(out _)) { }
        }

        /// <summary>
        /// Writes the feed: each item is a title and an audio file name (null for a blog post);
        /// audio files get the given length of blank bytes (128 kbit/s: 16000 bytes a second).
        /// </summary>
        protected void Feed(int audioBytes, params (string title, string audio)[] items)
        {
            XmlFeed(items.Select(i => i.audio == null ? (i.title, null) : (i.title, "http://rallavex.example/audio/" + i.audio)).ToArray());
            Directory.CreateDirectory(Path.Combine(WebData, "audio"));
            foreach (var i in items.Where(i => i.audio != null))
                File.WriteAllBytes(Path.Combine(WebData, "audio", i.audio), new byte[audioBytes]);
        }

        protected void XmlFeed(params (string title, string url)[] items)
        {
            var xml = new StringBuilder("<rss version=\"2.0\" xmlns:itunes=\"http://www.itunes.com/dtds/podcast-1.0.dtd\"><channel>");
            foreach (var (title, url) in items)
                xml.Append($"<item><title>{title}</title><link>http://rallavex.example/{title.GetHashCode()}</link>")
                   .Append("<pubDate>Mon, 06 Jun 2005 10:00:00 +0000</pubDate><itunes:subtitle>sub</itunes:subtitle>")
                   .Append(url == null ? "" : $"<enclosure url=\"{url}\" type=\"audio/mpeg\"/>").Append("</item>");
            Directory.CreateDirectory(Path.Combine(WebData, "blog"));
            File.WriteAllText(Path.Combine(WebData, "blog", "index.xml"), xml.Append("</channel></rss>").ToString());
        }

        /// <summary>Three episodes of 2005 (Ids 1..3 once merged) and one of 2006, 10 s each.</summary>
        protected void ThreeEpisodes() => Feed(160000,
            ("Programa 4 - Los planetas", "CG-E4-2006.mp3"),
            ("Programa 3 - Las estrellas", "CG-E3-2005.mp3"),
            ("Programa 2 - Los cometas", "CG-E2-2005.mp3"),
            ("Programa 1 - La luna", "CG-E1-2005.mp3"));

        protected Device Launch(bool network = true)
        {
            Device = new Device(DataDir) { NetworkUp = network };
            Device.Launch(typeof(MainActivity).Assembly);
            Main = (MainActivity)Device.TopActivity;
            Assert.True(Device.RunUntil(() => Device.FindView("viewPodcastList") != null && Main.IxtarexControl != null, 15000), Device.Screen());
            Device.Run(500);
            return Device;
        }

        protected void Relaunch()
        {
            Device.Dispose();
            Launch();
        }

        /// <summary>
        /// Launches with the feed served and waits for its episodes to be listed. The list merges
        /// the feed when it loads; should the fetch finish only after that, a second start (as a
        /// user would do) picks the episodes up.
        /// </summary>
        protected Device LaunchWithEpisodes(int rows)
        {
            Launch();
            Func<bool> listed = () => Device.Screen().Contains("[ CG" + rows + " - 2005 ]");
            if (!Device.RunUntil(listed, 3000))
                Relaunch();
            Assert.True(Device.RunUntil(listed), Device.Screen());
            return Device;
        }

        protected bool Shown(string id) => Device.FindView(id) is View v && v.Visibility == ViewStates.Visible && v.Enabled;

        /// <summary>Opens the main menu and taps one of its buttons.</summary>
        protected void Menu(string button)
        {
            Assert.True(Device.RunUntil(() => Shown("mainMenuBtn")));
            Device.Tap("mainMenuBtn");
            Assert.True(Device.RunUntil(() => Shown(button)), Device.Screen());
            Device.Tap(button);
        }

        /// <summary>The screen line of the view with that id.</summary>
        protected string Line(string id) =>
            Device.Screen().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(id + " ", StringComparison.Ordinal));

        protected string Media => Device.Screen().Split('\n').SingleOrDefault(l => l.StartsWith("media: ", StringComparison.Ordinal));

        protected string Text(int id) => Device.TopActivity.GetString(id);

        protected SQLiteConnection Db() => new SQLiteConnection(Path.Combine(DataDir, "Documents", "rallavex.db"), true);

        protected bool Playing(string title) => Control.Player.IsPlaying && Control.Player.CurrentPodcast?.Title == title;

        protected void PlayRow(int row, string title)
        {
            Device.ClickRow("viewPodcastList", row);
            Assert.True(Device.RunUntil(() => Playing(title)), Device.Screen());
        }

        /// <summary>Puts a pipe in place of the file, so the server blocks on it until it is written.</summary>
        protected static void Fifo(string path)
        {
            File.Delete(path);
            System.Diagnostics.Process.Start("mkfifo", path).WaitForExit();
        }

        protected bool Toasted(int id) => Device.Toasts.Contains(Text(id));

        public void Dispose()
        {
            // A fetch still running would go on after the device is gone.
            Device?.RunUntil(() => Main?.IxtarexControl?.Rss.IsRunning != true);
            Device?.Dispose();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
