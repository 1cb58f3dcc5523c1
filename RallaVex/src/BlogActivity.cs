/*
 * Shows a list of blog entries read from a local SQLite database, with a clock button that swings
 * while the list is loaded. OnCreate wires the button and posts one simulated click, so the list
 * loads once at start and again on each tap. The click handler sets AnimateClock, starts
 * RunAnimation, and replaces the adapter with one over the BlogTable query, then clears the flag.
 * RunAnimation schedules its next call through mAnimation from each animation's end event, so the
 * swinging continues only while AnimateClock is still true when an end event fires.
 */
using System;
using SQLite;
using System.Linq;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using FabricSdk.Bindings;
using Android.Media;
using Android.Graphics;
using Android.Content.Res;
using Android.Views.Animations;
using CrashlyticsSdk.Bindings;
using Android.Graphics.Drawables;

namespace RallaVex
{
    [Activity(Label = "RallaVex", Icon = "@mipmap/g_ico", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/GeekTheme")]
    public class BlogActivity : Activity
    {
        private View mView;
        private Button mClockView;
        private ListView mListview;
        /// <summary>
        /// Angle in degrees where the previous swing ended; the next RotateAnimation starts here so
        /// consecutive swings join without a jump.
        /// </summary>
        private float mFromRotation = 0;
        /// <summary>
        /// Flips on each swing so the target alternates between +10 and -10 degrees.
        /// </summary>
        private bool mPositive = false;
        /// <summary>
        /// Holds RunAnimation so the AnimationEnd handler can call it again; it is set in OnCreate
        /// before the first click is posted.
        /// </summary>
        private Action mAnimation;

        /// <summary>
        /// Serves both as the stop signal for RunAnimation and as a guard that makes the click
        /// handler ignore taps while a load is under way.
        /// </summary>
        public bool AnimateClock { get; set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Fabric.With(this, new Crashlytics());
            mView = LayoutInflater.Inflate(Resource.Layout.blog_view, null, false);
            SetContentView(mView);
            mClockView = mView.FindViewById<Button>(Resource.Id.clockbutton);
            mListview = mView.FindViewById<ListView>(Resource.Id.listview);
            mClockView.Click += MClockView_Click;
            mAnimation = RunAnimation;
            // Posting defers the first load until OnCreate has returned and the view is attached,
            // so the button's Width and Height, used as the rotation pivot, are set.
            mView.Post(() => MClockView_Click(null, EventArgs.Empty));
        }

        private void MClockView_Click(object sender, EventArgs e)
        {
            if(!AnimateClock)
            {
                // Opens a new connection on each load; the second argument tells sqlite-net to
                // store DateTime values as ticks.
                var db = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"), true);
                AnimateClock = true;
                // Must come after AnimateClock is set to true, since RunAnimation returns at once
                // while the flag is false.
                mAnimation();
                mClockView.SetBackgroundResource(Resource.Drawable.clock);
                // The query stays unevaluated; the adapter runs it against the database whenever
                // it needs a count or a row.
                TableQuery<RallaVexDataBase.BlogTable> query = db.Table<RallaVexDataBase.BlogTable> ();
                BlogAdapter adapter =new BlogAdapter(){
                    BlogList = query,
                    Context = this
                };
                mListview.Adapter = adapter;
                // The first swing lasts 20 ms, so by the time its AnimationEnd callback runs the
                // flag is false and RunAnimation returns.
                AnimateClock = false;
            }
        }

        private void RunAnimation()
        {
            if (!AnimateClock)
            {
                return;
            }
            // Example: with mPositive false and mFromRotation 0, the swing goes from 0 to -10; the
            // next goes from -10 to 10, then from 10 to -10.
            float rot = mPositive ? 10 : -10;
            mPositive = !mPositive;
            // The pivot is the button's centre in pixels, measured from the button's own top-left
            // corner.
            RotateAnimation r = new RotateAnimation(mFromRotation, rot, mClockView.Width / 2, mClockView.Height / 2);
            r.Duration = 20;
            mClockView.StartAnimation(r);
            mFromRotation = rot;
            // Chains the next swing. The handler is attached on the UI thread before any frame
            // runs, so the end event is not missed.
            r.AnimationEnd += (s, e) =>
            {
                mAnimation();
            };
        }

        /// <summary>
        /// Binds BlogTable rows to views built from the m4a_podcast_item layout, reusing recycled
        /// views through a HelperItem kept in each view's Tag.
        /// </summary>
        class BlogAdapter : BaseAdapter
        {
            public TableQuery<RallaVexDataBase.BlogTable> BlogList { get; set; }

            public Activity Context { get; set; }

            public override int Count
            {
                get
                {
                    return BlogList.Count();
                }
            }

            public override Java.Lang.Object GetItem(int position)
            {
                // Position follows the query's row order; each lookup evaluates the query again.
                return BlogList.ElementAt(position);
            }

            public override long GetItemId(int position)
            {
                // The row position serves as the id, so ids shift when rows are added or removed.
                return position;
            }

            public override View GetView(int position, View view, ViewGroup parent)
            {
                RallaVexDataBase.BlogTable item = BlogList.ElementAt(position);
                HelperItem helper;
                // A null view means no recycled row is available, so the layout is inflated and
                // its text views are looked up once and cached.
                if (view == null)
                {
                    view = Context.LayoutInflater.Inflate(Resource.Layout.m4a_podcast_item, parent, false);
                    helper = new HelperItem();
                    helper.Title = view.FindViewById<TextView>(Resource.Id.title);
                    helper.Date = view.FindViewById<TextView>(Resource.Id.date);
                    helper.Description = view.FindViewById<TextView>(Resource.Id.description);
                    view.Tag = helper;
                }
                else
                {
                    helper = (HelperItem)view.Tag;
                }
                helper.Title.Text = item.Title;
                helper.Date.Text = item.TheDate;
                helper.Description.Text = item.Description;
                return view;
            }

            /// <summary>
            /// Derives from Java.Lang.Object because View.Tag only holds Java objects.
            /// </summary>
            class HelperItem : Java.Lang.Object
            {
                public TextView Title { get; set; }
                public TextView Date { get; set; }
                public TextView Link { get; set; }
                public TextView Description { get; set; }
            }
        }
    }
}
