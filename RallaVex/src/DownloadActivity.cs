/*
 * Lists the podcasts that the IxtarexService downloader reports as downloading and lets the user
 * remove them. The service is started in OnCreate so it runs on its own, and bound in OnStart;
 * until the binder arrives, CheckList does nothing. Once connected, CheckList fetches the list and
 * replaces the adapter, handing it RemovePodcast as a callback. Each row's remove button calls
 * that callback with its position, the downloader removes the entry, and the list is rebuilt.
 */
using System;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using FabricSdk.Bindings;
using RallaVex.Views;
using Android.Runtime;
using RallaVex.Services;
using System.Collections.Generic;
using CrashlyticsSdk.Bindings;

namespace RallaVex
{
    [Activity(Label = "RallaVex", Icon = "@mipmap/g_ico", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme ="@style/GeekTheme")]
    public class DownloadActivity : Activity,IServiceConnection
    {
        private View mView;
        private ListView mList;
        /// <summary>
        /// Null until OnServiceConnected delivers the binder. CheckList checks for null.
        /// RemovePodcast expects the binder to be set, which holds because its buttons exist only
        /// after CheckList has built a list.
        /// </summary>
        IxtarexBinder IxtarexControl { get; set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Fabric.With(this, new Crashlytics());
            mView = LayoutInflater.Inflate(Resource.Layout.download_view, null, false);
            SetContentView(mView);
            mList = mView.FindViewById<ListView>(Resource.Id.list);
            // Starting the service as well as binding it keeps the service alive after this
            // activity unbinds.
            StartService(new Intent(this, typeof(IxtarexService)));
        }

        protected override void OnStart()
        {
            base.OnStart();
            // AdjustWithActivity lets the service's importance follow this activity's visibility.
            // The posted CheckList fills the list if a binder is already held from an earlier
            // start.
            BindService(new Intent(this, typeof(IxtarexService)), this, Bind.AdjustWithActivity);
            mView.Post(CheckList);
        }

        private void CheckList()
        {
            if (IxtarexControl == null)
            {
                return;
            }
            // Fetched again on each call, so the adapter shows a snapshot of the list at that
            // moment.
            List<RallaVexDataBase.PodcastTable> list = IxtarexControl.Downloader.GetPodcastDownloading();
            DownloadAdapter adapter = new DownloadAdapter();
            adapter.PodcastList = list;
            adapter.Context = this;
            adapter.Inflater = LayoutInflater;
            adapter.Remove = RemovePodcast;
            mList.Adapter = adapter;
        }

        protected override void OnDestroy()
        {
            UnbindService(this);
            base.OnDestroy();
        }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // A binder of any other type leaves the property null, and CheckList then shows
            // nothing.
            IxtarexControl = service as IxtarexBinder;
            mView.Post(CheckList);
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            if (IxtarexControl != null)
            {
                // Disposes the managed binder wrapper; the property still keeps its reference.
                IxtarexControl.Dispose();
            }
        }

        /// <summary>
        /// index is the adapter position. Example: tapping row 2 calls RemoveAt(2). If that returns
        /// false, a long error toast appears. In both cases the list is fetched again so that
        /// positions match the downloader.
        /// </summary>
        public void RemovePodcast(int index)
        {
            if (!IxtarexControl.Downloader.RemoveAt(index))
            {
                ToastHelper.Make(this, Resource.String.error_podcast_delete, Resource.Drawable.ic_error_black_24dp, ToastLength.Long).Show();
            }
            CheckList();
        }

        class DownloadAdapter : BaseAdapter
        {
            public Action<int> Remove;
            public List<RallaVexDataBase.PodcastTable> PodcastList { get; set; }

            public Activity Context { get; set; }

            public LayoutInflater Inflater { get; set; }

           
            public override int Count => PodcastList.Count;
            public override Java.Lang.Object GetItem(int position)
            {
                return PodcastList[position];
            }
            public override long GetItemId(int position)
            {
                // Uses the podcast's database Id rather than the position, so ids stay with their
                // entries when rows shift.
                return PodcastList[position].Id;
            }

            public override View GetView(int pos, View view, ViewGroup parent)
            {
                var current = PodcastList[pos];
                Helper h;
                if (view==null)
                {
                    view = Inflater.Inflate(Resource.Layout.download_list_item_view, parent, false);
                    h = new Helper();
                    h.Text = view.FindViewById<TextView>(Resource.Id.text);
                    h.Title = view.FindViewById<TextView>(Resource.Id.title);
                    h.RemoveButton = view.FindViewById<Button>(Resource.Id.removebutton);
                    view.Tag = h;
                }
                else
                {
                    h = view.Tag as Helper;
                }
                // The first row's remove button is disabled, so this adapter never passes index 0
                // to Remove.
                h.RemoveButton.Enabled = !pos.Equals(0);

                h.Text.Text = current.Description;
                h.Title.Text = current.Title;
                // A new listener is created on each bind and carries the current position, so a
                // recycled row never reports the position it had before.
                ButtonClickListener listener = new ButtonClickListener()
                {
                    index = pos,
                    Remove = Remove
                };
                h.RemoveButton.SetOnClickListener(listener);
                return view;
            }

            /// <summary>
            /// Holds the row's views in View.Tag, which requires a Java.Lang.Object.
            /// </summary>
            class Helper:Java.Lang.Object
            {
                public Button RemoveButton;
                public TextView Title;
                public TextView Text;
            }

            class ButtonClickListener : Java.Lang.Object,View.IOnClickListener
            {
                public Action<int> Remove;
                public int index;
                /// <summary>
                /// Forwards the tap to Remove with the stored index; if Remove is null, the tap is
                /// ignored.
                /// </summary>
                public void OnClick(View v)
                {
                    Remove?.Invoke(index);
                }
            }
        }
    }
}
