/*
 * Drives a slide-in player overlay: a menu button travels between the bottom and the top of the
 * screen, and its open and close animators start the play, stop, lock, forward and backward
 * animations and fade a blocking layer in or out. Layout-dependent setup runs inside a posted
 * callback in OnActivityCreated, which reads view and activity sizes and builds every animator;
 * click handlers then drive those animators. The button handlers forward playback, seek, volume
 * and navigation calls to mActivity.IxtarexControl.Player. IsMenuOpen and IsLocked are the shared
 * state that the handlers and animation callbacks read and flip.
 */
using System;
using System.Linq;

using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Android.Animation;
using Android.Graphics;
using Android.Views.Animations;
using Java.Lang;
using RallaVex.Views;
using RallaVex.RallaVexDataBase;
using Exception = System.Exception;
using Java.Interop;
using SQLite;

namespace RallaVex.Fragments
{
    class PlayerFragment : Android.App.Fragment
    {
        //Fields

        private View mView = null;
        /// <summary>
        /// Set in OnActivityCreated; every handler reaches the player and the screen size through
        /// it.
        /// </summary>
        private MainActivity mActivity = null;
        private RelativeLayout mContainerLayout = null;
        private SeekView mSeekView = null;
        /// <summary>
        /// Overlay that fades in when the menu opens and is hidden again when it closes.
        /// </summary>
        private RelativeLayout mBlockLayout = null;
        /// <summary>
        /// Built inside the posted setup callback, like every animation below, so each one is null
        /// until that callback has run.
        /// </summary>
        private Animation mBlockLockFadeIn = null;
        private Animation mBlockLockFadeOut = null;

        //Buttons

        private const int LOCK_DRAW = Resource.Drawable.lock_drawable;
        private const int LOCKOPEN_DRAW = Resource.Drawable.lockopen_drawable;
        private const int PLAY_DRAW = Resource.Drawable.play_drawable;
        private const int PAUSE_DRAW = Resource.Drawable.pause_drawable;

        /// <summary>
        /// Slides from the bottom edge to the top when the menu opens, and back down when it
        /// closes.
        /// </summary>
        private Button mButtonMenu = null;
        ValueAnimator mMenuTranslationIn;
        ValueAnimator mMenuTranslationOut;

        private Button mButtonPlay = null;
        ValueAnimator mPlayIn;
        ValueAnimator mPlayOut;
        AlphaAnimation mPlayFadeIn;
        AlphaAnimation mPlayFadeOut;

        private Button mButtonStop = null;
        AlphaAnimation mStopFadeIn;
        AlphaAnimation mStopFadeOut;

        /// <summary>
        /// Together with forward and backward, slides in from the screen edges when the menu opens.
        /// </summary>
        private Button mButtonLock = null;
        private Button mButtonForward = null;
        private Button mButtonBackward = null;
        ValueAnimator mLockIn;
        ValueAnimator mLockOut;
        AlphaAnimation mLockFadeIn;
        AlphaAnimation mLockFadeOut;

        AlphaAnimation mForwardFadeIn;
        AlphaAnimation mForwardFadeOut;

        AlphaAnimation mBackwardFadeIn;
        AlphaAnimation mBackwardFadeOut;

        //Properties

        public bool IsMenuOpen { get; private set; }
        /// <summary>
        /// Toggled only by the lock button; a new fragment starts unlocked.
        /// </summary>
        public bool IsLocked { get; private set; }

        //Events

        public delegate void OnLockPlayerEventHandler(object sender, EventArgs e);
        public event OnLockPlayerEventHandler OnLockPlayer;

        #region Overrides
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated without attaching to the container; the fragment framework attaches the
            // returned view.
            mView = inflater.Inflate(Resource.Layout.PlayerFragment, container, false);

            mContainerLayout = mView.FindViewById<RelativeLayout>(Resource.Id.playerLayout);
            mBlockLayout = mView.FindViewById<RelativeLayout>(Resource.Id.fragmentBlockLayout);

            mButtonMenu = mView.FindViewById<Button>(Resource.Id.playerMenuButton);
            mButtonPlay = mView.FindViewById<Button>(Resource.Id.playerPlayButton);
            mButtonLock = mView.FindViewById<Button>(Resource.Id.playerLockButton);
            mButtonStop = mView.FindViewById<Button>(Resource.Id.playerStopButton);
            mSeekView = mView.FindViewById<SeekView>(Resource.Id.playerSeekBar);
            mButtonForward = mView.FindViewById<Button>(Resource.Id.playerFowardButton);
            mButtonBackward = mView.FindViewById<Button>(Resource.Id.playerBackwardButton);
            
            return mView;
        }

        /// <summary>
        /// Attaches the handlers at once, but defers the size-based setup until after the view has
        /// been laid out.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            mActivity = Activity as MainActivity;         

            // Posting to the view delays the setup until after the current layout pass, so Width
            // and Height here and in the SetUp methods are measured values, not zero. The menu's
            // callbacks use mPlayIn and mLockIn, which are created later in this block; that is
            // fine because the lambdas read the fields when the events fire.
            mView.Post(() => {

                mBlockLockFadeIn = new AlphaAnimation(0, 1);
                mBlockLockFadeIn.Interpolator = new DecelerateInterpolator();
                mBlockLockFadeIn.Duration = 500;

                mBlockLockFadeOut = new AlphaAnimation(1, 0);
                mBlockLockFadeOut.Interpolator = new DecelerateInterpolator();
                mBlockLockFadeOut.Duration = 500;

                SetUp_Size();

                SetUp_MenuView();

                SetUp_PlayView();

                SetUp_StopView();

                SetUp_LockView();

            });

            mButtonMenu.Click += mButtonMenu_OnClick;
            mButtonPlay.Click += mButtonPlay_OnClick;
            mButtonStop.Click += MButtonStop_OnClick;
            mButtonLock.Click += mButtonLock_OnClick;
            mButtonBackward.Click += MButtonBackward_Click;
            mButtonForward.Click += MButtonForward_Click;
            mSeekView.OnVolumeChanged += MSeekView_OnVolumeChanged;

            // Shows the icon for the current lock state, which is the open lock on first creation.
            mButtonLock.SetBackgroundResource(IsLocked ? LOCK_DRAW : LOCKOPEN_DRAW);
        }

        /// <summary>
        /// Moves to the next podcast of the current one's Year; nothing happens when no podcast is
        /// loaded.
        /// </summary>
        private void MButtonForward_Click(object sender, EventArgs e)
        {

            if (mActivity.IxtarexControl.Player.CurrentPodcast is PodcastTable podcast)
            {
                // Opens a new connection on every click, disposed when the click is handled.
                using SQLiteConnection sqlConnection = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"), true);
                // Both navigation buttons are disabled before the query; only mLockIn's end
                // handler enables them again, so they stay off until the menu is next opened.
                mButtonBackward.Enabled = mButtonForward.Enabled = false;
                // Finds the next episode in the same Year: the smallest Id above the current one,
                // taking Id order as episode order.
                var posts = sqlConnection.Table<PodcastTable>().Where(s => s.Id > podcast.Id && s.Year == podcast.Year).OrderBy(s => s.Id).Take(1);

                // Take(1) leaves zero or one row, so this tests whether a next episode exists.
                if (posts.Count() > 0)
                {
                    // Closes the menu first, and with it the lock, play and navigation controls,
                    // before the new podcast starts.
                    ClosePlayer();

                    mActivity.IxtarexControl.Player.PlayPodcast(posts.ElementAt(0));                    
                }
                else
                {
                    Views.ToastHelper.Make(Activity, Resource.String.LastPodcast, Resource.Drawable.close, ToastLength.Short).Show();
                    mButtonBackward.Enabled = mButtonForward.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the forward handler: finds the podcast of the same Year with the nearest lower
        /// Id.
        /// </summary>
        private void MButtonBackward_Click(object sender, EventArgs e)
        {
            if (mActivity.IxtarexControl.Player.CurrentPodcast is PodcastTable podcast)
            {
                using SQLiteConnection sqlConnection = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"), true);
                mButtonBackward.Enabled = mButtonForward.Enabled = false;
                // Finds the previous episode in the same Year: the largest Id below the current
                // one.
                var posts = sqlConnection.Table<PodcastTable>().Where(s => s.Id < podcast.Id && s.Year == podcast.Year).OrderByDescending(s => s.Id).Take(1);

                // With no earlier episode the toast is shown and both nav buttons stay disabled
                // from the line above.
                if  (posts.Count() > 0)
                {
                    ClosePlayer();

                    mActivity.IxtarexControl.Player.PlayPodcast(posts.ElementAt(0));
                }
                else
                {
                    Views.ToastHelper.Make(Activity, Resource.String.FirstPodcast, Resource.Drawable.close, ToastLength.Short).Show();
                }
            }
        }

        /// <summary>
        /// The seek view reports either a volume change or a seek given as a percentage of the
        /// track.
        /// </summary>
        private void MSeekView_OnVolumeChanged(object sender, SeekView.VolumeEventArgs what)
        {
            switch (what.ChangeType)
            {
                case SeekView.BarChangeType.Volumen:
                    mActivity.IxtarexControl.Player.Volume = what.Volumen;
                    break;
                case SeekView.BarChangeType.Duration:
                    // Multiplies before dividing so the integer result keeps its precision: a
                    // Duration of 240000 at 25 percent gives 240000 * 25 / 100 = 60000, which is
                    // passed to Seek.
                    int pos = mActivity.IxtarexControl.Player.Duration * what.PositionPercentage / 100;
                    mActivity.IxtarexControl.Player.Seek(pos);
                    break;
            }
        }

        /// <summary>
        /// Toggles the menu: the closing animator when it is open, the opening animator when it is
        /// closed.
        /// </summary>
        private void mButtonMenu_OnClick(object sender, EventArgs e)
        {
            ValueAnimator animation = IsMenuOpen ? mMenuTranslationOut : mMenuTranslationIn;
            // Opening is refused while nothing is playing; a toast is shown instead. Closing is
            // always allowed.
            if (!IsMenuOpen && !mActivity.IxtarexControl.Player.IsPlaying)
            {
                Views.ToastHelper.Make(Activity, Resource.String.PlayerLocked, Resource.Drawable.player, ToastLength.Short).Show();
            }
            else
            {
                animation.Start();
                // The seek view gets the current podcast and the binder on every toggle, so it
                // reflects whatever is playing now.
                mSeekView.Podcast = mActivity.IxtarexControl.Player.CurrentPodcast;
                mSeekView.IxtarexBinder = mActivity.IxtarexControl;

                // When the player menu is closed, the activity's other menu is closed too if it is
                // open.
                if (IsMenuOpen && mActivity.MenuFragment.IsMenuOpen)
                    mActivity.MenuFragment.CloseMenu();
                
            }
        }

        /// <summary>
        /// Ignored when no podcast is loaded; otherwise toggles playback and picks the icon from
        /// the new IsPlaying value.
        /// </summary>
        private void mButtonPlay_OnClick(object sender, EventArgs e)
        {
            if (mActivity.IxtarexControl.Player.CurrentPodcast != null)
            {
                mActivity.IxtarexControl.Player.PlayPause();
                mButtonPlay.SetBackgroundResource(mActivity.IxtarexControl.Player.IsPlaying ? PAUSE_DRAW : PLAY_DRAW);
            }
        }

        /// <summary>
        /// The lock button is not in this list, so it stays usable and the player can always be
        /// unlocked again.
        /// </summary>
        private void mButtonLock_OnClick(object sender, EventArgs e)
        {
            var buttons = new Button[] { mButtonMenu, mButtonPlay, mButtonStop, mButtonBackward, mButtonForward};
            IsLocked = !IsLocked;
            mButtonLock.SetBackgroundResource(IsLocked ? LOCK_DRAW : LOCKOPEN_DRAW);
            mSeekView.Enabled = !IsLocked;

            foreach (var btn in buttons)
                btn.Enabled = !IsLocked;

            // Listeners are told after the buttons and the seek view have been switched.
            OnLockPlayer?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Closes the menu by running the menu click handler; does nothing when the menu is already
        /// closed.
        /// </summary>
        public void ClosePlayer()
        {
            if (IsMenuOpen)
                mButtonMenu_OnClick(mButtonMenu, EventArgs.Empty);
        }

        /// <summary>
        /// Stops playback and closes the menu, only when a podcast is loaded.
        /// </summary>
        private void MButtonStop_OnClick(object sender, EventArgs e)
        {
            if (mActivity.IxtarexControl.Player.CurrentPodcast != null)
            {
                mActivity.IxtarexControl.Player.Stop();
                ClosePlayer();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sizes the seek view to 85 percent of the fragment's width and 50 percent of its height;
        /// a 1080 by 1920 view gives 918 by 960.
        /// </summary>
        private void SetUp_Size()
        {
            int seekWidth = mView.Width * 85 / 100;
            int seekHeight = mView.Height * 50 / 100;
            ViewGroup.LayoutParams lp = mSeekView.LayoutParameters;
            lp.Width = seekWidth;
            lp.Height = seekHeight;
            mSeekView.LayoutParameters = lp;
        }

        private void SetUp_MenuView()
        {
            // The value runs from 0 to the distance between the top of the screen and the button's
            // resting place at the bottom.
            mMenuTranslationIn = ValueAnimator.OfInt(0, mActivity.Height - mButtonMenu.Height);
            mMenuTranslationIn.SetDuration(1000);        
            mMenuTranslationIn.Update += (s, e) =>
            {               
                // TranslationY = range - value, so the button rises from the bottom (value 0) to
                // the top (value = range).
                mButtonMenu.TranslationY = mActivity.Height - mButtonMenu.Height - (float)e.Animation.AnimatedValue;
            };
            // The menu button is enabled again only here, so it can't be pressed while it is still
            // sliding.
            mMenuTranslationIn.AnimationEnd += (s, e) => { 
                mSeekView.Visibility = ViewStates.Visible; IsMenuOpen = true; mButtonMenu.Enabled = true;
                mButtonMenu.SetBackgroundResource(Resource.Drawable.hide);
                // Centers the seek view horizontally once it becomes visible.
                mSeekView.Left = mView.Width / 2 - mSeekView.Width / 2;
            };
            mMenuTranslationIn.AnimationStart += (s, e) => {                

                IsMenuOpen = true;               
                // Opening the menu also starts the play and stop slide and the lock, forward and
                // backward slide, and fades in the blocking layer.
                mPlayIn.Start();
                mLockIn.Start();
                mBlockLayout.StartAnimation(mBlockLockFadeIn);
                mBlockLayout.Visibility = ViewStates.Visible;
                mButtonMenu.Enabled = false;
            };
            
                

            mMenuTranslationOut = ValueAnimator.OfInt(0, mActivity.Height - mButtonMenu.Height);
            mMenuTranslationOut.SetDuration(1000);
            mMenuTranslationOut.Update += (s, e) =>
            {
                // Here TranslationY equals the value itself, moving the button from the top (0)
                // back to its bottom resting place.
                mButtonMenu.TranslationY = (float)e.Animation.AnimatedValue;
            };
            mMenuTranslationOut.AnimationEnd += (s, e) => {           
                mBlockLayout.StartAnimation(mBlockLockFadeOut);
                IsMenuOpen = false;
                mButtonMenu.Enabled = true;
                // The fade-out has just started, but Gone hides the layer at once.
                mBlockLayout.Visibility = ViewStates.Gone;
                mButtonMenu.SetBackgroundResource(Resource.Drawable.show);
            };
            mMenuTranslationOut.AnimationStart += (s, e) => {
                IsMenuOpen = false;
                mButtonMenu.Enabled = false;
                mLockOut.Start();
                mPlayOut.Start();
                mSeekView.Visibility = ViewStates.Gone;
            };



            // Resting place: centered horizontally, at the bottom edge.
            mButtonMenu.TranslationX = mActivity.Width / 2 - mButtonMenu.Width / 2;
            mButtonMenu.TranslationY = mActivity.Height - mButtonMenu.Height;

        }

        private void SetUp_PlayView()
        {
            // percent holds the play button's size: half the screen width and 30 percent of its
            // height.
            Point center = new Point(mActivity.Width / 2, mActivity.Height / 2);
            Point percent = new Point(mActivity.Width * 50 / 100, mActivity.Height * 30 / 100);

            // The end value puts the play button vertically centered: with Height 1000, percent.Y
            // is 300, the end value is 500 + 150 = 650, and TranslationY runs from 1000 - 0 = 1000
            // to 1000 - 650 = 350, which is 500 - 150.
            mPlayIn = ValueAnimator.OfInt(0, mActivity.Height / 2 + percent.Y / 2);
            mPlayIn.SetDuration(1000);
            mPlayIn.Update += (s, e) =>
            {
                mButtonPlay.TranslationY = mActivity.Height - (float)e.Animation.AnimatedValue;
                // The stop button follows the play button, offset below it by the play and lock
                // button heights.
                mButtonStop.TranslationY = mActivity.Height - (float)e.Animation.AnimatedValue + mButtonPlay.Height + mButtonLock.Height;
            };
            // Picks the play or pause icon from the player state at the moment the slide ends.
            mPlayIn.AnimationEnd += (s, e) => { mButtonPlay.Enabled = true; mButtonPlay.SetBackgroundResource(mActivity.IxtarexControl.Player.IsPlaying ? PAUSE_DRAW : PLAY_DRAW); mButtonStop.Enabled = true; };
            mPlayIn.AnimationStart += (s, e) => {                
                // Size and centered X are applied at each slide start, from sizes measured during
                // setup.
                mButtonPlay.SetWidth(percent.X);
                mButtonPlay.TranslationX = center.X - percent.X / 2;
                mButtonPlay.SetHeight(percent.Y);
                mButtonPlay.TranslationY = center.Y - percent.Y / 2;
                mButtonPlay.Visibility = ViewStates.Visible;
                mButtonPlay.StartAnimation(mPlayFadeIn);
                mButtonStop.TranslationX = 0;
                mButtonStop.Visibility = ViewStates.Visible;
                mButtonStop.StartAnimation(mStopFadeIn);
            };

            mPlayOut = ValueAnimator.OfInt(0, mActivity.Height / 2 + percent.Y / 2);
            mPlayOut.SetDuration(1000);
            mPlayOut.Update += (s, e) =>
            {
                // Reverse of mPlayIn: with Height 1000 the play button moves from 350 back down to
                // 350 + 650 = 1000, below the screen.
                mButtonPlay.TranslationY = mActivity.Height / 2 - percent.Y / 2 + (float)e.Animation.AnimatedValue;
                mButtonStop.TranslationY = mActivity.Height / 2 - percent.Y / 2 + (float)e.Animation.AnimatedValue + mButtonPlay.Height + mButtonLock.Height;
            };
            mPlayOut.AnimationEnd += (s, e) => { mButtonPlay.Visibility = ViewStates.Gone; mButtonStop.Visibility = ViewStates.Gone; };
            mPlayOut.AnimationStart += (s, e) => {
                mButtonPlay.Enabled = false;
                mButtonPlay.StartAnimation(mPlayFadeOut);
                mButtonStop.Enabled = false;
                mButtonStop.StartAnimation(mStopFadeOut);
            };

            mPlayFadeIn = new AlphaAnimation(0, 1);
            mPlayFadeIn.Interpolator = new DecelerateInterpolator();
            mPlayFadeIn.Duration = 1000;

            mPlayFadeOut = new AlphaAnimation(1, 0);
            mPlayFadeOut.Interpolator = new DecelerateInterpolator();
            mPlayFadeOut.Duration = 1000;

            // Starts hidden and disabled; mPlayIn's callbacks are what show and enable it.
            mButtonPlay.Enabled = false;
            mButtonPlay.Visibility = ViewStates.Gone;
        }

        private void SetUp_StopView()
        {
            mStopFadeIn = new AlphaAnimation(0, 1);
            mStopFadeIn.Interpolator = new DecelerateInterpolator();
            mStopFadeIn.Duration = 1000;

            mStopFadeOut = new AlphaAnimation(1, 0);
            mStopFadeOut.Interpolator = new DecelerateInterpolator();
            mStopFadeOut.Duration = 1000;

            // Starts below the screen, hidden and disabled; mPlayIn's start handler moves its X to
            // 0.
            mButtonStop.TranslationX = mActivity.Width / 2 - mButtonStop.Width;
            mButtonStop.TranslationY = mActivity.Height;
            mButtonStop.Enabled = false;
            mButtonStop.Visibility = ViewStates.Gone;
        }

        private void SetUp_LockView()
        {
            // Slides by one lock button width: lock and forward come in from the right edge,
            // backward from the left edge.
            mLockIn = ValueAnimator.OfInt(0, mButtonLock.Width);
            mLockIn.SetDuration(1000);
            mLockIn.Update += (s, e) =>
            {
                // Lock and forward go from X = Width (just off the right edge) to Width - lock
                // width.
                mButtonLock.TranslationX = mActivity.Width - (float)e.Animation.AnimatedValue;
                mButtonForward.TranslationX = mActivity.Width - (float)e.Animation.AnimatedValue;
                // Backward goes from minus its own width (just off the left edge) toward 0.
                mButtonBackward.TranslationX = -mButtonBackward.Width + (float)e.Animation.AnimatedValue;
            };
            // The end of this slide is the one place that re-enables forward and backward after a
            // navigation click.
            mLockIn.AnimationEnd += (s, e) => { mButtonLock.Enabled = true; mButtonForward.Enabled = mButtonBackward.Enabled = true; };
            mLockIn.AnimationStart += (s, e) => {
                mButtonLock.Visibility = ViewStates.Visible;
                mButtonLock.StartAnimation(mLockFadeIn);
                mButtonForward.Visibility = ViewStates.Visible;
                mButtonForward.StartAnimation(mForwardFadeIn);
                mButtonBackward.Visibility = ViewStates.Visible;
                mButtonBackward.StartAnimation(mBackwardFadeIn);
            };

            mLockOut = ValueAnimator.OfInt(0, mButtonLock.Width);
            mLockOut.SetDuration(1000);
            mLockOut.Update += (s, e) =>
            {
                // Reverse of mLockIn: each button starts at its visible position and moves one
                // width outward.
                mButtonLock.TranslationX = mActivity.Width - mButtonLock.Width + (float)e.Animation.AnimatedValue;
                mButtonForward.TranslationX = mActivity.Width - mButtonForward.Width + (float)e.Animation.AnimatedValue;
                mButtonBackward.TranslationX = -(float)e.Animation.AnimatedValue;
            };
            mLockOut.AnimationEnd += (s, e) => {
                mButtonLock.Visibility = ViewStates.Gone;
                mButtonForward.Visibility = ViewStates.Gone;
                mButtonBackward.Visibility = ViewStates.Gone;
            };
            mLockOut.AnimationStart += (s, e) => {
                mButtonLock.Enabled = false;
                mButtonLock.StartAnimation(mLockFadeOut);
                mButtonForward.Enabled = false;
                mButtonForward.StartAnimation(mForwardFadeOut);
                mButtonBackward.Enabled = false;
                mButtonBackward.StartAnimation(mBackwardFadeOut);
            };

            // Places the lock button below the seek, play and lock heights added together.
            mButtonLock.TranslationY = mSeekView.Height + mButtonPlay.Height + mButtonLock.Height;
            mButtonLock.Enabled = false;
            mButtonLock.Visibility = ViewStates.Gone;

            mLockFadeIn = new AlphaAnimation(0, 1);
            mLockFadeIn.Interpolator = new DecelerateInterpolator();
            mLockFadeIn.Duration = 1000;

            mLockFadeOut = new AlphaAnimation(1, 0);
            mLockFadeOut.Interpolator = new DecelerateInterpolator();
            mLockFadeOut.Duration = 1000;

            mButtonForward.Enabled = false;
            // Forward starts just past the right edge and one button height down, so mLockIn's
            // first frame matches.
            mButtonForward.TranslationX =  mActivity.Width;
            mButtonForward.TranslationY = mButtonForward.Height;
            mButtonForward.Visibility = ViewStates.Gone;

            mForwardFadeIn = new AlphaAnimation(0, 1);
            mForwardFadeIn.Interpolator = new DecelerateInterpolator();
            mForwardFadeIn.Duration = 1000;

            mForwardFadeOut = new AlphaAnimation(1, 0);
            mForwardFadeOut.Interpolator = new DecelerateInterpolator();
            mForwardFadeOut.Duration = 1000;

            mButtonBackward.Enabled = false;
            // Backward starts one width past the left edge, matching mLockIn's first frame.
            mButtonBackward.TranslationX = -mButtonBackward.Width;
            mButtonBackward.TranslationY = mButtonBackward.Height;
            mButtonBackward.Visibility = ViewStates.Gone;

            mBackwardFadeIn = new AlphaAnimation(0, 1);
            mBackwardFadeIn.Interpolator = new DecelerateInterpolator();
            mBackwardFadeIn.Duration = 1000;

            mBackwardFadeOut = new AlphaAnimation(1, 0);
            mBackwardFadeOut.Interpolator = new DecelerateInterpolator();
            mBackwardFadeOut.Duration = 1000;

            // The seek view stays hidden until the menu's open animation ends.
            mSeekView.Visibility = ViewStates.Gone;
        }

        #endregion
    }
}
