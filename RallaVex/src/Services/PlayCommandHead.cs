/*
 * Puts a play/pause button over other apps as a window-manager overlay that the owning service
 * controls. The constructor keeps the window manager, reads the display size and looks up the
 * running home screen's process. Show inflates and adds the overlay once. Its touch handler either
 * drags the window or, on a tap, calls the service player's PlayPause. Dispose removes the overlay
 * and clears the container, so a later Show builds a new one.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Util;
using Android.Graphics;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace RallaVex.Services
{
    internal class PlayCommandHead:IDisposable
    {
        const int ICON_DISABLED = Resource.Drawable.ic_disabled;
        const int ICON_PLAY = Resource.Drawable.ic_play;
        const int ICON_STOP = Resource.Drawable.ic_stop;
        const int ICON_PAUSE = Resource.Drawable.ic_pause;


        Handler mLoopHandler = new Handler();
        public IxtarexService ServiceController { get; set; }
        IWindowManager mIWindowManager = null;

        Display mDisplay = null;
        LayoutInflater mInflater = null;
        Point mSize= new Point();

        Random mRandom = new Random(DateTime.Now.Millisecond);

        /// <summary>
        /// Holds the added overlay view and its layout parameters. Null means no overlay is shown,
        /// and both Show and Dispose test for that.
        /// </summary>
        PlayCommandHead.BubbleContainer mHeadContainer = null;

        string HomeAppName { get; set; }
        /// <summary>
        /// Derives from Java.Lang.Object so that it can be stored in the view's Tag.
        /// </summary>
        private class BubbleContainer : Java.Lang.Object
        {
            public View BubbleView { get; set; }
            public WindowManagerLayoutParams Parameters { get; set; }
        }

        
        public PlayCommandHead(IxtarexService service)
        {
            ServiceController = service;
            mIWindowManager = service.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            mDisplay = mIWindowManager.DefaultDisplay;
            mSize = new Point();
            mDisplay.GetSize(mSize);
            mInflater = LayoutInflater.From(service);
            // Runs after ServiceController is set, because the lookup goes through the service's
            // package manager and activity manager.
            GetHomeProcessName();
        }

        public void Show()
        {
            // Makes Show idempotent: a second call while the overlay exists adds nothing.
            if (mHeadContainer == null)
            {
                GenerateButton();
            }
        }
        private void GenerateButton()
        {
            View bubblehead = mInflater.Inflate(Resource.Layout.view_playstop_head, null);
            ImageButton btnplaypause=bubblehead.FindViewById<ImageButton>(Resource.Id.HeadBtnPlayStop);
            // NotFocusable leaves key input with the window underneath. Left|Top gravity makes X
            // and Y offsets from the screen's top-left corner, which the drag math depends on.
            WindowManagerLayoutParams layoutParams = new WindowManagerLayoutParams(
    ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, Android.Views.WindowManagerTypes.Phone, Android.Views.WindowManagerFlags.NotFocusable, Android.Graphics.Format.Transparent);
            layoutParams.X = 0; layoutParams.Y = 0;
            layoutParams.Gravity = Android.Views.GravityFlags.Left | Android.Views.GravityFlags.Top;
            mIWindowManager.AddView(bubblehead, layoutParams);

            float initialX = 0, initialY = 0, initialTouchX = 0, initialTouchY = 0;
            bool isdown = false, ismove = false;
            // The drag handling reads layoutParams and the captured locals. Those locals are
            // shared between events of the same gesture.
            btnplaypause.Touch += delegate (object s1, View.TouchEventArgs e1) {
                switch (e1.Event.Action)
                {
                    case MotionEventActions.Down:
                        {
                            // remember the initial position.
                            initialX = layoutParams.X;
                            initialY = layoutParams.Y;

                            // get the touch location
                            initialTouchX = e1.Event.RawX;
                            initialTouchY = e1.Event.RawY;
                            isdown = true;
                            break;
                        }
                    case MotionEventActions.Up:
                        {
                            // A tap plays or pauses only when no Move came between Down and Up.
                            // Any Move, however small, turns the gesture into a drag.
                            if (isdown && !ismove)
                            { ServiceController.PlayerControl.PlayPause(); }
                            initialX = 0; initialY = 0;
                            initialTouchX = 0; initialTouchY = 0;
                            isdown = false; ismove = false;
                            break;
                        }
                    case MotionEventActions.Move:
                        {
                            ismove = true;
                            if (isdown)
                            {
                                // The new position is the window's position at Down plus the
                                // finger's travel in raw screen coordinates. For example, a window
                                // at (0,0), a Down at raw (100,200) and a Move to (160,230) give
                                // X=60 and Y=30.
                                layoutParams.X = (int)initialX + (int)(e1.Event.RawX - initialTouchX);
                                layoutParams.Y = (int)initialY + (int)(e1.Event.RawY - initialTouchY);
                                mIWindowManager.UpdateViewLayout(bubblehead, layoutParams);
                            }
                            break;
                        }
                }
            };
            mHeadContainer = new BubbleContainer();
            mHeadContainer.BubbleView = bubblehead;
            mHeadContainer.Parameters = layoutParams;
            mHeadContainer.BubbleView.Tag = mHeadContainer;
        }
        private void GetHomeProcessName()
        {
            IList<ResolveInfo> appList = null;
            IList<ActivityManager.RunningAppProcessInfo> runningAppProcesses = null;
            ResolveInfo HomeResolve = null;
            ActivityManager.RunningAppProcessInfo HomeApps = null;
            Intent homeIntent = new Intent(Intent.ActionMain, null);
            homeIntent.AddCategory(Intent.CategoryHome);
            // Lists the activities that answer a MAIN intent with the HOME category, that is, the
            // launchers.
            appList = ServiceController.PackageManager.QueryIntentActivities(homeIntent, 0);
            runningAppProcesses = ServiceController.GetSystemService(Context.ActivityService).JavaCast<ActivityManager>().RunningAppProcesses;
            if (appList != null && runningAppProcesses != null)
            {
                foreach (ResolveInfo info in appList)
                {
                    foreach (ActivityManager.RunningAppProcessInfo appprocess in runningAppProcesses)
                    {
                        // A launcher counts as running when a process name equals its activity's
                        // task affinity. The first matching pair ends both loops.
                        if (appprocess.ProcessName.Equals(info.ActivityInfo.TaskAffinity))
                        {
                            HomeResolve = info; HomeApps = appprocess;
                            break;
                        }
                    }
                    if (HomeResolve != null && HomeApps != null)
                    { break; }
                }
            }
            // Stays null when no launcher matched or when either list came back null.
            this.HomeAppName = HomeResolve?.ActivityInfo.TaskAffinity;
        }

        public void Dispose()
        {
            if (mHeadContainer != null && mHeadContainer.BubbleView != null)
            {
                // The overlay window is removed before the view is disposed. Nulling the container
                // makes a second Dispose do nothing and lets Show build the overlay again.
                mIWindowManager.RemoveView(mHeadContainer.BubbleView);
                mHeadContainer.BubbleView.Dispose();
                mHeadContainer = null;
            }
        }
    }
}
