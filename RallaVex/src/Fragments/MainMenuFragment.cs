/*
 * Drives a slide-out side menu that opens over the main screen. A toggle button sits at the
 * bottom, and six buttons are stacked down the left edge with an overlay behind them. Two
 * ValueAnimators move the buttons in and out. They disable input while running and keep IsMenuOpen
 * up to date. Each menu action first calls CloseMenu, then opens an activity, adds the search
 * fragment, or sends a share intent. All setup waits for a posted callback so that measured widths
 * and heights are available.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Android.Animation;
using Debug = System.Diagnostics.Debug;
using Android.Util;
using System.Linq;
using RallaVex.RallaVexDataBase;
using SQLite;

namespace RallaVex.Fragments
{
	class MainMenuFragment: Fragment
	{
		View mView = null;
		Button mButtonMenu = null;
		ValueAnimator mTranslationIn = null;
		ValueAnimator mTranslationOut = null;
		Button mButtonTwitter = null;
		Button mButtonSearch = null;
		Button mButtonShare = null;
		Button mButtonDownload = null;
		Button mButtonConfig = null;
		Button mButtonBlog = null;
		AlphaAnimation mFadeIn = null;
		AlphaAnimation mFadeOut = null;
		RelativeLayout mRelativeBlock = null;
		AlphaAnimation mBlockFadeIn = null;

		/// <summary>
		/// Set to true as soon as opening begins and set to false when closing ends. CloseMenu
		/// reads it to decide whether anything needs animating.
		/// </summary>
		public bool IsMenuOpen{ get; private set; }

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			mView = inflater.Inflate (Resource.Layout.MainMenu, container, false);
			mButtonMenu = mView.FindViewById<Button> (Resource.Id.mainMenuBtn);
			mButtonSearch = mView.FindViewById<Button>(Resource.Id.searchBtn);
			mButtonShare = mView.FindViewById<Button>(Resource.Id.shareBtn);
			mButtonTwitter = mView.FindViewById<Button>(Resource.Id.twitterBtn);
			mButtonDownload = mView.FindViewById<Button> (Resource.Id.downloadBtn);
			mButtonConfig = mView.FindViewById<Button> (Resource.Id.configBtn);
			mButtonBlog = mView.FindViewById<Button> (Resource.Id.blogBtn);
			mRelativeBlock = mView.FindViewById<RelativeLayout> (Resource.Id.relativeBlock);

			return mView;
		}

		public override  void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);

			// Posting defers the work until after layout. Before that, Height and Width are 0 and
			// every position below would collapse.
			mView.Post (() =>
				{
					var activity = Activity as MainActivity;
					int interpolate = 0;

					mButtonMenu.Click += mButtonMenu_OnClick;
					mButtonMenu.TranslationY = activity.Height - mButtonMenu.Height;

					var MenuButtons = new[] { mButtonSearch, mButtonTwitter, mButtonShare, mButtonBlog, mButtonDownload, mButtonConfig };

					// Spreads the six buttons over the height left after reserving two menu-button
					// heights. With a height of 1200 and a button height of 100, the buttons are
					// about 166 apart, starting at 50.
					var interval = (activity.Height - mButtonMenu.Height * 2) / MenuButtons.Length;
					float f = 0;

					for (int i = 0; i < MenuButtons.Length; i++)
					{
						MenuButtons[i].TranslationY = f + mButtonMenu.Height / 2;
						// Each button starts shifted left by its own width, which puts it just off
						// its resting spot.
						MenuButtons[i].TranslationX = -MenuButtons[i].Width;

						f += interval;
					}
						
					mFadeIn = new AlphaAnimation (0, 1);
					mFadeIn.Interpolator = new DecelerateInterpolator ();
					mFadeIn.Duration = 100;

					mFadeOut = new AlphaAnimation (1, 0);
					mFadeOut.Interpolator = new DecelerateInterpolator ();
					mFadeOut.Duration = 300;

					mBlockFadeIn = new AlphaAnimation (0, 1);
					mBlockFadeIn.Interpolator = new DecelerateInterpolator ();
					mBlockFadeIn.Duration = 300;

					mTranslationIn = ValueAnimator.OfInt (0, mButtonMenu.Width);
					mTranslationIn.AnimationStart += (s, e) =>
					{
						IsMenuOpen = true;

						mButtonMenu.Enabled = false;

						mRelativeBlock.Visibility = ViewStates.Visible;
						mRelativeBlock.StartAnimation (mBlockFadeIn);

						// All is used only to visit every button. The lambda always returns true,
						// so no element is skipped.
						MenuButtons.All (b => 
						{
							b.Enabled = false;
							b.Visibility = ViewStates.Visible;
							b.StartAnimation(mFadeIn);
							return true;
						});
					};
					// interpolate alternates between 0 and 1 across the list. Search, Share and
					// Download move by the animated value, while Twitter, Blog and Config move by
					// twice it. With all widths at 100, the first group ends at x 0 and the second
					// at x 100, which gives a staggered column. Twitter's width stands in as the
					// common button width.
					mTranslationIn.Update += (s, e) =>
					{
						interpolate = 0;
						MenuButtons.All (b =>
						{
							if(interpolate == 0)
							b.TranslationX = -mButtonTwitter.Width + (int)e.Animation.AnimatedValue;
							else if(interpolate == 1)
							b.TranslationX = -mButtonTwitter.Width + (int)e.Animation.AnimatedValue * 2;
							
							interpolate = interpolate > 0 ? 0 : interpolate + 1;

							return true;
						});
					};
					// Buttons stay disabled until the slide finishes, so a tap cannot land
					// mid-animation.
					mTranslationIn.AnimationEnd += (s, e) =>
					{
						mButtonMenu.Enabled = true;
						MenuButtons.All (b => 
						{
							b.Enabled = true;
							return true;
						});
					};

					mTranslationOut = ValueAnimator.OfInt (0, -mButtonMenu.Width);
					mTranslationOut.AnimationStart += (s, e) =>
					{
						mButtonMenu.Enabled = false;
						MenuButtons.All (b => 
						{
							b.Enabled = false;
							b.StartAnimation(mFadeOut);
							return true;
						});
					};
					// Mirrors the opening offsets. With widths of 100, the first group moves from
					// 0 to -100 and the second from 100 to -100, so both groups end off-screen
					// together.
					mTranslationOut.Update += (s, e) =>
					{
						interpolate = 0;
						MenuButtons.All (b =>
						{
							if(interpolate == 0)
								b.TranslationX = (int)e.Animation.AnimatedValue;
							else if(interpolate == 1)
								b.TranslationX = mButtonTwitter.Width + (int)e.Animation.AnimatedValue * 2;

							interpolate = interpolate > 0 ? 0 : interpolate + 1;

							return true;
						});
					};
					// Only after the slide ends is the menu marked closed and the overlay and
					// buttons hidden.
					mTranslationOut.AnimationEnd += (s, e) =>
					{
						IsMenuOpen = false;
						mButtonMenu.Enabled = true;

						mRelativeBlock.Visibility = ViewStates.Gone;

						MenuButtons.All (b => 
						{
							b.Visibility = ViewStates.Gone;
							b.Enabled = false;
							return true;
						});
					};

					// The menu starts closed, with every button hidden and disabled.
					MenuButtons.All (b => 
					{
						b.Visibility = ViewStates.Gone;
						b.Enabled = false;
						return true;
					});

					mButtonTwitter.Click += mButtonTwitter_OnClick;
					mButtonShare.Click += mButtonShare_OnClick;
					mButtonSearch.Click += mButtonSearch_OnClick;
					mButtonConfig.Click += MButtonConfig_OnClick;
					mButtonDownload.Click += MButtonDownload_OnClick;
					mButtonBlog.Click += MButtonBlog_Click;
				});
		}

		void MButtonBlog_Click (object sender, EventArgs e)
		{
			var activity = Activity as MainActivity;

			if (activity != null && activity.IxtarexControl != null) 
			{
				// Locks the shared post list while it is copied into the database and emptied.
				// Locking keeps the copy and the clear from interleaving with other users of the
				// list.
				lock (activity.IxtarexControl.Rss.Blogposts)
				{
					if (activity.IxtarexControl.Rss.Blogposts.Count > 0) 
					{
						// The blog table is replaced wholesale, and the list is cleared afterwards
						// so the same posts are not inserted again on the next tap. The blog
						// screen opens whether or not anything was stored.
						using var  db = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"),true);
						db.DeleteAll<BlogTable> ();
						db.InsertAll (activity.IxtarexControl.Rss.Blogposts);

						activity.IxtarexControl.Rss.Blogposts.Clear ();
					}
				}
			}
			CloseMenu ();
			StartActivity (new Intent (Activity, typeof(BlogActivity)));
		}
		void MButtonDownload_OnClick (object sender, EventArgs e)
		{
			CloseMenu ();
			StartActivity (new Intent (Activity, typeof(DownloadActivity)));
		}
		void MButtonConfig_OnClick (object sender, EventArgs e)
		{
			CloseMenu ();
			StartActivity (new Intent (Activity, typeof(ConfigActivity)));
		}

		public void CloseMenu()
		{
			if (IsMenuOpen)
				mButtonMenu_OnClick (mButtonMenu, EventArgs.Empty);
		}

		void mButtonMenu_OnClick (object sender, EventArgs e)
		{
			// The animator is chosen from the state before the flag is flipped. The flag is
			// flipped right away so that a quick CloseMenu sees the new state.
			var anim = IsMenuOpen ? mTranslationOut : mTranslationIn;
			IsMenuOpen = !IsMenuOpen;
			anim.Start ();
		}
		void mButtonSearch_OnClick (object sender, EventArgs e)
		{
			CloseMenu ();
			MainActivity activity = Activity as MainActivity;
			Fragment newFragment = new FindFragment();

			// The fragment is added with the tag "Find" and placed on the back stack. This lets
			// FindFragment remove itself with OnBackPressed.
			activity.FragmentManager.BeginTransaction ()
				.Add (Resource.Id.FragmentContainer, newFragment, "Find").AddToBackStack("Find")
				.Commit ();
		}

		void mButtonTwitter_OnClick (object sender, EventArgs e)
		{
			CloseMenu ();
			StartActivity (new Intent (Activity, typeof(TwitterActivity)));
		}
		void mButtonShare_OnClick (object sender, EventArgs e)
		{
			CloseMenu ();
            // A plain-text ACTION_SEND intent carrying the share string resource. Android picks
            // the receiving app.
            Intent SharingIntent = new Intent();
            SharingIntent.SetAction(Intent.ActionSend);
            SharingIntent.PutExtra(Intent.ExtraText, GetString(Resource.String.SubjeChangeText));
            SharingIntent.SetType("text/plain");
            StartActivity(SharingIntent);
		}		
		#region LifeCycle SharingIntent
		#endregion
	}
}
