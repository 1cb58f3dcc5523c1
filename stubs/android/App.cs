// Part of the stand-in for the Android platform (Mono.Android and the support library): activities, services, fragments, dialogs, notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidDevice;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;
        public string[] Actions { get; }
    }

    public class Application : Context
    {
        internal Application() { }
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        internal Win Window;
        internal bool Started;
        FragmentManager fragments;

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnDestroy() { }

        public virtual void OnBackPressed()
        {
            if (!FragmentManager.PopBackStack()) Device.Need.Finish(this);
        }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public FragmentManager FragmentManager => fragments ??= new FragmentManager(this);
        public void SetContentView(View view) => Window.SetRoot(view);
    }

    public enum StartCommandResult { Sticky = 1 }
    [Flags] public enum StartCommandFlags { }

    public abstract class Service : Context
    {
        internal IBinder Binder;
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
        public void StopSelf() => Device.Need.StopSelf(this);
        /// <summary>
        /// The id is ignored here. On Android the id identifies the foreground notification, so a
        /// later notification with the same id updates it.
        /// </summary>
        public void StartForeground(int id, Notification notification) => Device.Need.Foreground(this, notification);
    }

    [Flags] public enum PendingIntentFlags { UpdateCurrent = 134217728 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Intent intent;
        PendingIntent(Intent intent) => this.intent = intent;
        /// <summary>
        /// The request code and flags are ignored, and each call wraps a new parcelled copy of the
        /// intent. Android matches an existing PendingIntent by request code and intent, and
        /// UpdateCurrent replaces that PendingIntent's extras.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent.Parcelled());
        internal void Send() => Device.Need.StartActivity(intent);
    }

    public class Notification : Java.Lang.Object
    {
        internal string Title, Text;
        internal PendingIntent ContentIntent;
        internal int Icon;

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly Notification n = new();
            public Builder(Context context) => this.context = context;
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { context.Resources.LoadDrawable(icon); n.Icon = icon; return this; }
            public Notification Build() => n;
        }
    }

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>
        /// The list is fixed at one entry named after the package. On Android it reflects the
        /// processes actually running.
        /// </summary>
        internal ActivityManager(string package) => RunningAppProcesses = new List<RunningAppProcessInfo> { new RunningAppProcessInfo(package) };
        public IList<RunningAppProcessInfo> RunningAppProcesses { get; }

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            internal RunningAppProcessInfo(string name) => ProcessName = name;
            public string ProcessName { get; }
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal string Tag;
        internal View View;
        public Activity Activity { get; internal set; }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
        public string GetString(int resId) => Activity.GetString(resId);
    }

    public class DialogFragment : Fragment
    {
        internal Dialog Dialog;
        FragmentManager manager;

        public virtual void Show(FragmentManager manager, string tag)
        {
            this.manager = manager;
            manager.BeginTransaction().Add(0, this, tag).Commit();
        }

        public virtual void Dismiss()
        {
            Dialog?.Dismiss();
            manager?.Remove(this);
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        readonly List<Fragment> added = new();
        readonly List<FragmentTransaction> backStack = new();
        internal FragmentManager(Activity activity) => this.activity = activity;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag);
        internal int BackStackCount => backStack.Count;

        internal void Execute(FragmentTransaction t)
        {
            foreach (var (containerId, f, tag) in t.Ops)
            {
                var container = containerId == 0 ? null : activity.Window.Root?.FindViewById<ViewGroup>(containerId)
                    ?? throw new ArgumentException("No view found for id 0x" + containerId.ToString("x") + " for fragment " + f.GetType().Name);
                f.Activity = activity;
                f.Tag = tag;
                added.Add(f);
                f.OnCreate(null);
                f.View = f.OnCreateView(activity.LayoutInflater, container, null);
                if (f is DialogFragment df) (df.Dialog = new Dialog(activity) { View = f.View, Cancel = df.Dismiss }).Show();
                else if (f.View != null) container.AddView(f.View);
                f.OnActivityCreated(null);
            }
            if (t.OnBackStack) backStack.Add(t);
        }

        internal bool PopBackStack()
        {
            if (backStack.Count == 0) return false;
            var t = backStack[^1];
            backStack.RemoveAt(backStack.Count - 1);
            foreach (var op in t.Ops) Remove(op.Item2);
            return true;
        }

        /// <summary>
        /// The fragment is only unlisted and its view detached, with no lifecycle calls. Android
        /// runs onDestroyView and onDestroy on a fragment it removes.
        /// </summary>
        internal void Remove(Fragment f)
        {
            added.Remove(f);
            (f.View?.Parent)?.RemoveView(f.View);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        internal readonly List<(int, Fragment, string)> Ops = new();
        internal bool OnBackStack;
        internal FragmentTransaction(FragmentManager manager) => this.manager = manager;

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { Ops.Add((containerViewId, fragment, tag)); return this; }
        public FragmentTransaction AddToBackStack(string name) { OnBackStack = true; return this; }

        public int Commit()
        {
            Device.Need.Post(() => manager.Execute(this));
            return OnBackStack ? manager.BackStackCount : -1;
        }
    }

    public class Dialog : Java.Lang.Object
    {
        internal readonly Context Context;
        internal View View;
        internal string Title;
        internal bool Cancelable = true;
        internal Action Cancel;
        internal Win Window;
        internal Dialog(Context context) => Context = context;
        public void Show() => Device.Need.ShowDialog(this);
        public void Dismiss() => Device.Need.Close(Window);
        public T FindViewById<T>(int id) where T : View => View?.FindViewById<T>(id);
    }

    public class AlertDialog : Dialog
    {
        internal int Icon;
        AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            View view;
            string title;
            bool cancelable = true;
            int icon;
            public Builder(Context context) => this.context = context;
            public Builder SetView(View view) { this.view = view; return this; }
            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            public Builder SetIcon(int iconId) { context.Resources.LoadDrawable(iconId); icon = iconId; return this; }
            public Builder SetTitle(string title) { this.title = title; return this; }

            public AlertDialog Show()
            {
                var dialog = new AlertDialog(context) { View = view, Title = title, Cancelable = cancelable, Icon = icon };
                dialog.Show();
                return dialog;
            }
        }
    }
}
