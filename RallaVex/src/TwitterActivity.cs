/*
 * Shows recent posts from one Twitter account, with a local SQLite database as a cache so the
 * network is read only when the last saved fetch is over an hour old. On create, and on each
 * button press, GetTweets starts the button wobbling and checks the saved time in the config
 * table. It then either fetches fresh posts through LinqToTwitter, replacing the stored rows and
 * the time stamp, or reads the stored rows back. Either way the list is bound to a TweetAdapter.
 * The AnimateClock flag links the two halves: RunAnimation keeps chaining rotations while it is
 * true, and GetTweets clears it when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using RallaVex.RallaVexDataBase;
using FabricSdk.Bindings;
using SQLite;
using CrashlyticsSdk.Bindings;
using Android.Views.Animations;
using Android.Content.PM;

namespace RallaVex
{
    [Activity(Label = "TwitterActivity", Icon = "@mipmap/g_ico", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/GeekTheme")]
    public class TwitterActivity : Activity
    {
        View mView;
        ListView mListView;
        Button mTwitterButton;
        /// <summary>
        /// End angle of the last swing, used as the start of the next one so the rotation stays
        /// continuous.
        /// </summary>
        float mFromRotation;
        bool mPositive = false;
        public bool AnimateClock { get; set; } = true;
        Action mAnimation;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Fabric.With(this, new Crashlytics());
            mView = LayoutInflater.Inflate(Resource.Layout.tw_layout, null, false);
            SetContentView(mView);

            //Load Main
            mListView = mView.FindViewById<ListView>(Resource.Id.tweet_list);
            mTwitterButton = mView.FindViewById<Button>(Resource.Id.twitter_button);
            mTwitterButton.Click += MTwitterButton_Click;
            mAnimation = RunAnimation;

            // Runs the first load from the view's message queue rather than inside OnCreate
            // itself.
            mView.Post(() =>
            {
                GetTweets();
            });            
        }

        private void MTwitterButton_Click(object sender, EventArgs e) => GetTweets();

        /// <summary>
        /// Each call swings the button around its centre for 20 ms and hooks itself to the end of
        /// that animation, so the wobble repeats until AnimateClock turns false. Starting at 0, the
        /// swings go 0 to -10, -10 to 10, then 10 to -10, and so on.
        /// </summary>
        void RunAnimation()
        {
            if (!AnimateClock) return;

            var toRotation = mPositive ? 10 : -10;
            mPositive = !mPositive;
            RotateAnimation anim = new RotateAnimation(
                mFromRotation, toRotation,
                mTwitterButton.Width / 2, mTwitterButton.Height / 2);
            anim.Duration = 20;
            mTwitterButton.StartAnimation(anim);
            mFromRotation = toRotation;
            // Calls through the mAnimation field rather than RunAnimation directly.
            anim.AnimationEnd += (s, e) => mAnimation();
        }

        /// <summary>
        /// Opens its own connection on each call and closes it in the finally block, whether the
        /// load succeeds or fails.
        /// </summary>
        private async void GetTweets()
        {
            // The flag is set before the wobble starts, since RunAnimation returns at once while
            // it is false.
            AnimateClock = true;
            mAnimation();
            bool loadTweet = true;
            var dbPath = FileAccessHelper.GetLocalFilePath("rallavex.db");
            var db = new SQLiteConnection(dbPath, true);
            var config = db.Table<ConfigTable>().ToList();
            try
            {
                // Only the first config row is consulted and updated; with no rows at all,
                // loadTweet stays true and a fetch happens.
                if (config.Any())
                {
                    string twitterTime;
                    if(!string.IsNullOrEmpty(config.ElementAt(0).TwitterSaved))
                    {
                        twitterTime = config.ElementAt(0).TwitterSaved;
                    }
                    else
                    {
                        // A missing stamp is treated as two hours old, so the one-hour check below
                        // always lets the fetch run: at 12:00 it becomes 10:00, plus one hour
                        // gives 11:00, which is before now.
                        twitterTime = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                    }                    
                    var twitterSavedTime = DateTime.ParseExact(twitterTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    twitterSavedTime = twitterSavedTime.AddHours(1);
                    // Saved at 11:30 and now 12:10: 11:30 plus one hour is 12:30, which is not
                    // before 12:10, so the cached rows are shown instead.
                    if (twitterSavedTime >= DateTime.Now)
                    {
                        loadTweet = false;
                    }
                }

                if(loadTweet)
                { 
                    List<TweetItem> tweets = await GetTweetsAsync();

                    // The old rows are deleted only after the await has returned posts, so a
                    // thrown fetch leaves them in place.
                    db.DeleteAll<TwitterTable>();
                    var twitterTables = tweets.Select(t => new TwitterTable { ScreenName = t.ScreenName, Title = t.Title });
                    // The second argument makes sqlite-net insert every row inside one
                    // transaction.
                    db.InsertAll(twitterTables.ToList(), true);
                    if (config.Any())
                    {
                        config.ElementAt(0).TwitterSaved = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        db.Update(config.ElementAt(0));
                    }
                    else
                    {
                        ConfigTable configTable = new ConfigTable();
                        configTable.TwitterSaved = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        db.Insert(configTable);
                    }
                    mListView.Adapter = new TweetAdapter(this, tweets);
                }
                else
                {                    
                    // Stored rows carry no StatusID, so items rebuilt here all have an id of 0.
                    var tweets = db.Table<TwitterTable>().Select(t => new TweetItem { ScreenName = t.ScreenName, Title = t.Title }).ToList();
                    mListView.Adapter = new TweetAdapter(this, tweets);
                }
            }
            catch (Exception e)
            {
                // A failed fetch (offline, say) keeps the list and the stored rows as they were.
                Android.Util.Log.Debug("TWITTER", e.Message);
            }
            finally
            {
                // Stops the wobble only after the current 20 ms swing ends, since RunAnimation
                // checks the flag at its start.
                AnimateClock = false;
                db.Close();
            }
        }

        /// <summary>
        /// Uses application-only authorization, so no user sign-in is involved before the context
        /// is built.
        /// </summary>
        private async Task<List<TweetItem>> GetTweetsAsync()
        {
            var authorizer = new LinqToTwitter.ApplicationOnlyAuthorizer { CredentialStore = new LinqToTwitter.InMemoryCredentialStore { ConsumerKey = "YOUR_CONSUMER_KEY", ConsumerSecret = "YOUR_CONSUMER_SECRET" } };
            await authorizer.AuthorizeAsync();
            var twitterCtx = new LinqToTwitter.TwitterContext(authorizer);

            // Only status posts from the one named account are requested. The query reads the
            // network when it is listed, so that runs off the main thread.
            return await Task.Run(() =>
               (from tweet in twitterCtx.Status
                where tweet.Type == LinqToTwitter.StatusType.User
                && tweet.ScreenName == "rallavex"
                select new TweetItem { ScreenName = tweet.ScreenName, Title = tweet.Text, StatusID = tweet.StatusID })
                .ToList());
        }

        /// <summary>
        /// Derives from Java.Lang.Object so the adapter's GetItem can return it to Android
        /// directly.
        /// </summary>
        public class TweetItem : Java.Lang.Object
        {
            public ulong StatusID { get; set; }
            public string ScreenName { get; set; }
            public string Title { get; set; }
        }

        public class TweetAdapter : BaseAdapter
        {
            private readonly List<TweetItem> tweets;
            private readonly Activity activity;

            public TweetAdapter(Activity activity, List<TweetItem> tweets)
            {
                this.activity = activity;
                this.tweets = tweets;
            }

            public override int Count => tweets.Count;
            public override Java.Lang.Object GetItem(int position) => tweets[position];
            /// <summary>
            /// For cached items this is 0 for every row, because the stored table keeps no status
            /// id.
            /// </summary>
            public override long GetItemId(int position) => (long)tweets[position].StatusID;

            class HelperTweet : Java.Lang.Object
            {
                public TextView Name;
                public TextView Text;
            }

            /// <summary>
            /// Reuses a recycled row view when Android passes one in, and inflates a new row only
            /// when v is null.
            /// </summary>
            public override View GetView(int position, View v, ViewGroup parent)
            {
                var tweet = tweets[position];
                HelperTweet helper;
                if (v == null)
                {
                    v = activity.LayoutInflater.Inflate(Resource.Layout.list_item, parent, false);
                    helper = new HelperTweet
                    {
                        Name = v.FindViewById<TextView>(Resource.Id.name),
                        Text = v.FindViewById<TextView>(Resource.Id.text)
                    };
                    // The holder kept in Tag lets recycled rows skip the FindViewById lookups.
                    v.Tag = helper;
                }
                else
                { helper = v.Tag as HelperTweet; }

                //Load Twits
                helper.Name.Text = tweet.ScreenName;
                helper.Text.Text = tweet.Title;

                return v;
            }
        }
    }
}
