/*
 * Fetches the site's RSS feed and keeps two lists built from it: blog posts and podcast episodes.
 * BeginReadXMLStreamAsync starts at most one request at a time, guarded by IsRunning. Its callback
 * FinishWebRequest reads the response and parses it on a worker task into feed items, then turns
 * those into both lists. New entries are merged by title into Podcasts and Blogposts under locks.
 * Later fetches only add titles not yet present, and nothing is removed.
 */
using Android.Graphics;
using RallaVex.RallaVexDataBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace RallaVex.Services
{
    public sealed class RSSController
    {
        /// <summary>
        /// True from the start of a fetch until its callback ends; the early returns and the normal
        /// end all reset it.
        /// </summary>
        public bool IsRunning { get; private set; }

        public List<PodcastTable> Podcasts { get; private set; } = new List<PodcastTable>();
        public List<BlogTable> Blogposts { get; private set; } = new List<BlogTable>();

        public RSSController()
        {
        }

        public void BeginReadXMLStreamAsync()
        {
            if (IsRunning)
            {
                return;
            }

            IsRunning = true;

            HttpWebRequest request = WebRequest.Create("http://rallavex.example/blog/?feed=rss2") as HttpWebRequest;
            // The request is asynchronous; FinishWebRequest runs on a pool thread when the
            // response arrives.
            request.BeginGetResponse(new AsyncCallback(FinishWebRequest), request);
        }

        private async void FinishWebRequest(IAsyncResult result)
        {
            HttpWebResponse res = null;

            try
            {
                // EndGetResponse throws on network failure and on HTTP error statuses; either way
                // the fetch ends quietly, so a later start can try again.
                res = ((result.AsyncState as HttpWebRequest).EndGetResponse(result) as HttpWebResponse);
            }
            catch
            {
                IsRunning = false;
                return;
            }

            // Statut code
            if (res.StatusCode != HttpStatusCode.OK)
            {
                IsRunning = false;
                return;
            }

            var httpResponseStream = res.GetResponseStream();

            // Parse
            List<PodcastTable> p_list = null;
            List<BlogTable> b_list = null;

            // Parsing and list building run off the calling thread; the merge below runs after the
            // await.
            await Task.Run(() =>
            {
                var list = BuildItemList(httpResponseStream);
                // Blog
                b_list = BuildBlogList(list);
                // Podcast
                p_list = BuildPodcastList(list);
            });

            // BG Thread
            if (p_list != null && p_list.Count > 0)
            {
                lock (Podcasts)
                {
                    foreach (var it in p_list)
                    {
                        // An item whose title is already stored is skipped, so repeated fetches do
                        // not duplicate entries.
                        if (!Podcasts.Where(x => x.Title.Equals(it.Title)).Any())
                        {
                            Podcasts.Add(it);
                        }
                    }
                }
            }

            if (b_list != null && b_list.Count > 0)
            {
                lock (Blogposts)
                {
                    foreach (var it in b_list)
                    {
                        if (!Blogposts.Where(x => x.Title.Equals(it.Title)).Any())
                        {
                            Blogposts.Add(it);
                        }
                    }
                }
            }

            IsRunning = false;
        }

        /// <summary>
        /// Builds episodes only from items that have an enclosure URL. For ".../CG-E12-2015.mp3"
        /// with the title "Episode 12 - Guests", the part from the last "CG-E" splits on '-' into
        /// CG, E12 and 2015.mp3. Year is 2015, from the last part's first four characters; Title is
        /// "CG" plus "12"; Description is "Guests", the segment after the first dash or en dash. An
        /// item that fails to parse is logged and skipped.
        /// </summary>
        private List<PodcastTable> BuildPodcastList(List<RSSItem> entries)
        {
            List<PodcastTable> tables = new List<PodcastTable>();

            // Opens a connection to the local database file and disposes it at once; nothing is
            // read or written through it here.
            new SQLite.SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"), true).Dispose();

            entries.ForEach((e) =>
            {
                if (e.Podcast == null || e.Podcast == string.Empty)
                {
                    return;
                }

                try
                {
                    int index = e.Podcast.LastIndexOf("CG-E");
                    string[] podcastName = e.Podcast.Substring(index, e.Podcast.Length - index).Split(new char[] { '-' });

                    string year = podcastName[podcastName.Length - 1].Substring(0, 4);

                    string title = podcastName[0] + podcastName[1].Substring(1, podcastName[1].Length - 1);
                    string description = e.Title.Split(new char[] { '-', '–' })[1].Trim();

                    PodcastTable t = new PodcastTable() { AudioUrl = e.Podcast, Description = description, Title = title, Year = int.Parse(year) };

                    // Inserting at the front reverses feed order, so the last feed item comes
                    // first.
                    tables.Insert(0, t);
                }
                catch(Exception err)
                {
                    Android.Util.Log.Debug("PODCAST LIST SER ", err.Message);
                }
            });

            return tables;
        }

        private List<BlogTable> BuildBlogList(List<RSSItem> entries)
        {
            // Creates one blog entry per feed item, episodes included; the date gets the same
            // removal of "+" and "0000" that parsing already applied.
            return entries.Select((i) =>
            {
                return new BlogTable()
                {
                    Description = i.Description,
                    Link = i.Link,
                    TheDate = i.Date.Replace("+", string.Empty).Replace("0000", string.Empty),
                    Title = i.Title,
                };
            }).ToList();
        }

        /// <summary>
        /// A missing title, pubDate or link, or an enclosure without a url attribute, throws. The
        /// exception is logged and parsing stops, returning the items read before it; an unreadable
        /// stream yields an empty list.
        /// </summary>
        private List<RSSItem> BuildItemList(Stream xmlStream)
        {
            List<RSSItem> entries = new List<RSSItem>();

            try
            {
                XDocument document = XDocument.Load(xmlStream);
                // The iTunes podcast namespace, needed to find the subtitle element.
                XNamespace itunes = "http://www.itunes.com/dtds/podcast-1.0.dtd";

                foreach (XElement node in document.Descendants("item"))
                {
                    XElement element = null;

                    string title = node.Element("title").Value;
                    // Removes every "+" and every "0000" from the date text, wherever they appear.
                    string date = node.Element("pubDate").Value.Replace("+", string.Empty).Replace("0000", string.Empty);
                    string url = node.Element("link").Value;
                    element = node.Element(itunes + "subtitle");
                    string description = element == null ? string.Empty : element.Value;
                    element = node.Element("enclosure");
                    string podcast = element == null ? string.Empty : element.Attribute("url").Value;

                    var item = new RSSItem() { Title = title, Date = date, Link = url, Description = description, Podcast = podcast };

                    entries.Add(item);
                }
            }
            catch(Exception s)
            {
                Android.Util.Log.Debug("", s.Message);
            }

            return entries;
        }

        class RSSItem : Java.Lang.Object
        {
            public string Title { get; set; }
            public string Date { get; set; }
            public string Link { get; set; }

            public string Description { get; set; }
            public string Podcast { get; set; }
        }
    }
}
