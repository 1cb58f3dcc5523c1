/*
 * Hosts the app's single portrait screen: it inflates the main layout, starts and binds the player
 * service, and shortly afterwards prepares the local SQLite database before adding the podcast
 * list, menu and player fragments to one container. The database step ensures a version row exists
 * and runs a bundled script to move version 1 to 2. A selected podcast is sent to the service as
 * an intent extra. Back presses close open panels before the service is stopped.
 */
using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using RallaVex.Fragments;
using RallaVex.Services;
using RallaVex.RallaVexDataBase;
using System.Linq;

using SQLite;
using System.Threading.Tasks;
using RallaVex.Views;
using Android.Widget;
using FabricSdk.Bindings;
using CrashlyticsSdk.Bindings;
using System.Text;
using Android.Content.PM;

namespace RallaVex
{
    [Activity(Label = "RallaVex", MainLauncher = true, Icon = "@mipmap/g_ico", Theme = "@style/GeekTheme", LaunchMode = LaunchMode.SingleInstance, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : Activity, IServiceConnection
    {
        PodcastListFragment mFPodcastList;
        /// <summary>
        /// Created on first access and cached, so every later access returns the same fragment
        /// instance that was added to the layout.
        /// </summary>
        internal PodcastListFragment PodcastListFragment => mFPodcastList = mFPodcastList == null ? new PodcastListFragment() : mFPodcastList;

        PlayerFragment mFPlayer;
        internal PlayerFragment PlayerFragment => mFPlayer = mFPlayer == null ? new PlayerFragment() : mFPlayer;

        MainMenuFragment mFMainMenu;
        internal MainMenuFragment MenuFragment => mFMainMenu = mFMainMenu == null ? new MainMenuFragment() : mFMainMenu;

        View mView;

        public int Width => mView.Width;
        public int Height => mView.Height;

        public IxtarexBinder IxtarexControl { get; internal set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Fabric.With(this, new Crashlytics());

            mView = LayoutInflater.Inflate(Resource.Layout.AMain, null, false);
            SetContentView(mView);

            StartService(new Intent(this, typeof(IxtarexService)));

            // Deferred by 100 ms through the view's message queue, so OnCreate returns before the
            // loading screen and database work begin.
            mView.PostDelayed(CheckDataBase, 100);

            ToastHelper.Make(this, Resource.String.PodcastBack, Resource.Drawable.sound, ToastLength.Long).Show();
        }

        async void CheckDataBase()
        {
            using (var dialog = LoadingScreen.GetLoadingScreen(this))
            {
                // The SQLite work runs on a pool thread, and the fragment transaction after the
                // await resumes on the UI thread.
                await Task.Run(() =>
                {
                    using SQLiteConnection database = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"), true);

                    database.CreateTable<VersionTable>();
                    database.CreateTable<HistoryTable>();

                    // With no version row, version 1 is inserted, so the upgrade below also runs
                    // on a database that has never recorded a version.
                    VersionTable versionTable = database.Table<VersionTable>().Any() ? database.Table<VersionTable>().ElementAt(0) : null;
                    if (versionTable == null)
                    {
                        versionTable = new VersionTable() { VersionDataBase = 1 };
                        database.Insert(versionTable);
                    }

                    int version = versionTable.VersionDataBase;

                    if (version == 1)
                    {
                        using (StreamReader file = new StreamReader(Assets.Open("update1/alter_1.txt"), Encoding.UTF8))
                        {
                            string line = file.ReadLine();
                            // Each line is executed as one SQL statement, and reading stops at end
                            // of file or at the first empty line.
                            while (!string.IsNullOrEmpty(line))
                            {
                                database.Execute(line);
                                line = file.ReadLine();
                            }
                        }
                        // The version is raised only after every statement has run, so an
                        // exception in the script leaves it at 1.
                        versionTable.VersionDataBase = 2;
                        database.Update(versionTable);
                    }
                });

                var t = FragmentManager.BeginTransaction();
                t.Add(Resource.Id.AMain_PodcastList, PodcastListFragment, "PodcastFragment")
                     .Add(Resource.Id.AMain_PodcastList, MenuFragment, "MenuFragment")
                     .Add(Resource.Id.AMain_PodcastList, PlayerFragment, "PlayerFragment");
                t.Commit();

                dialog.Dismiss();
            }

            PodcastListFragment.SelectedPodcast += ListFragment_SelectedPodcast;
        }

        protected override void OnStart()
        {
            base.OnStart();

            BindService(new Intent(this, typeof(IxtarexService)), this, Bind.AdjustWithActivity);
        }

        void ListFragment_SelectedPodcast(PodcastTable podcast)
        {
            Intent serviceNotificationIntent = new Intent(this, typeof(IxtarexService));
            serviceNotificationIntent.SetAction("com.evberia.podcast.PrideFen.PODCAST");
            serviceNotificationIntent.PutExtra("com.evberia.podcast.PrideFen.PODCAST", podcast);
            StartService(serviceNotificationIntent);
        }

        /// <summary>
        /// Checks run in this order: an open find fragment gets default handling, then an open
        /// player (ignored while locked), then the menu. Only when none of these is open is the
        /// service stopped and the activity finished.
        /// </summary>
        public override void OnBackPressed()
        {
            if (FragmentManager.FindFragmentByTag("Find") != null)
            {
                base.OnBackPressed();
                return;
            }

            if (PlayerFragment.IsMenuOpen)
            {
                if (PlayerFragment.IsLocked)
                    return;
                PlayerFragment.ClosePlayer();
                return;
            }

            if (MenuFragment.IsMenuOpen)
            {
                MenuFragment.CloseMenu();
                return;
            }
            StopService(new Intent(this, typeof(IxtarexService)));
            base.OnBackPressed();
        }

        protected override void OnDestroy()
        {
            UnbindService(this);

            base.OnDestroy();
        }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            IxtarexControl = service as IxtarexBinder;
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            if (IxtarexControl != null)
                IxtarexControl.Dispose();
        }
    }
}
