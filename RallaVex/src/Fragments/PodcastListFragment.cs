/*
 * Shows the podcasts of the saved default year from the local SQLite database in a list, and lets
 * the user play, queue for download, mark as favorite or share each one. OnCreateView finds the
 * ListView and wires the tap and long-press handlers. OnActivityCreated then builds the adapter
 * over a table query and merges any podcasts waiting in the activity's RSS collection into the
 * database. A tap, or the play button in the detail dialog, raises SelectedPodcast for the host to
 * handle. Every play attempt also runs the same merge, refreshing the list when new titles were
 * inserted.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using SQLite;
using System;
using RallaVex.Preferences;
using RallaVex.Views;

namespace RallaVex.Fragments
{
    class PodcastListFragment : Fragment
    {
        /// <summary>
        /// Signature of SelectedPodcast; the handler receives the row the user chose to play.
        /// </summary>
        public delegate void SelectedPodcastEventHandler(RallaVexDataBase.PodcastTable podcast);
        /// <summary>
        /// Host activity cast with as, so it is null when the fragment sits in another activity
        /// type, a case CheckForUpdate checks for.
        /// </summary>
        MainActivity mActivity;
        View myView;
        ListView viewPodcastList;
        /// <summary>
        /// Assigned only by SetPodcastList, so the click handlers and the merge depend on
        /// OnActivityCreated having run.
        /// </summary>
        PodcastAdapter myAdapter;
        /// <summary>
        /// Created in OnCreateView and read in OnActivityCreated for the default year, so the view
        /// must be created before the rows are loaded.
        /// </summary>
        PreferencesControl mPref;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        /// <summary>
        /// Raised by PlayPodcast; with no subscriber nothing plays and no toast is shown.
        /// </summary>
        public event SelectedPodcastEventHandler SelectedPodcast;
        

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            myView = inflater.Inflate(Resource.Layout.podcast_list_fragment, container, false);

            viewPodcastList = myView.FindViewById<ListView>(Resource.Id.viewPodcastList);
            viewPodcastList.ItemClick += OnListItemClick;
            viewPodcastList.ItemLongClick += ViewPodcastList_ItemLongClick;

            mActivity = Activity as MainActivity;
            mPref = new PreferencesControl(mActivity);

            return myView;
        }

        /// <summary>
        /// Opens a detail dialog for the long-pressed row, whose buttons play, queue for download,
        /// toggle favorite or share that podcast.
        /// </summary>
        void ViewPodcastList_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);


            RallaVexDataBase.PodcastTable pod = 
                viewPodcastList.Adapter.GetItem(e.Position) as RallaVexDataBase.PodcastTable;

            var view = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_detail_podcast, null, false);
            builder.SetIcon(Resource.Drawable.ixtarex_logo32);
            builder.SetCancelable(true);
            // Title joins name and year with a dash, e.g. "Intro-2015".
            builder.SetTitle(string.Format("{0}-{1}", pod.Title, pod.Year));
            builder.SetIcon(Resource.Drawable.ic_action_headphones);
            builder.SetView(view);

            // The controls are looked up on the dialog only after Show, once its custom view is in
            // place.
            var dialog = builder.Show();

            dialog.FindViewById<TextView>(Resource.Id.viewDescription).Text = pod.Description;

            dialog.FindViewById<Button>(Resource.Id.buttonPlay).Click += (s, e1) => {
                PlayPodcast(pod);
                dialog.Dismiss();
            };

            dialog.FindViewById<Button>(Resource.Id.buttonDownload).Click += (s, e1) => {
                mActivity.IxtarexControl.Downloader.AddPodcastToQueue(pod);
                dialog.Dismiss();
            };


            dialog.FindViewById<Button>(Resource.Id.buttonSave).Click += (s, e1) => {
                using SQLiteConnection db = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"), true);
                
                // Toggles the flag: 0 becomes 1 and any other value becomes 0; the adapter draws
                // star_ok for values above 0.
                pod.IsFavorite = (pod.IsFavorite.Equals(0) ? 1 : 0);

                db.Update(pod);
                // Redraws the rows so the star icon matches the new value.
                myAdapter.NotifyDataSetChanged();
                dialog.Dismiss();
            };

            dialog.FindViewById<Button>(Resource.Id.buttonShare).Click += (s, e1) => {
                Intent intent = new Intent();
                intent.SetAction(Intent.ActionSend);
                // Builds the shared text from the VIA_SHARE string resource, the title and the
                // audio URL, and sends it as text/plain to whichever app handles ACTION_SEND.
                intent.PutExtra(Intent.ExtraText, string.Format("{0} titulado {1} aqui {2}", 
                    GetString(Resource.String.VIA_SHARE)
                    , pod.Title, pod.AudioUrl));
                intent.SetType("text/plain");
                StartActivity(intent);
            };

        }

        void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Reads the adapter's query directly instead of GetItem; both index the same rows by
            // list position.
            PlayPodcast(myAdapter.PodcastList.ElementAt(e.Position));
        }

        private void PlayPodcast(RallaVexDataBase.PodcastTable table)
        {
            if (SelectedPodcast != null)
            {
                SelectedPodcast(table);

                ToastHelper.Make(Activity, Resource.String.MENSAJE_ESCUCHANDO_PODCAST,
                                        Resource.Drawable.sound, ToastLength.Long).Show();
            }

            // Runs whether or not anyone listens, so every play attempt also merges pending RSS
            // items.
            CheckForUpdate();
        }

        /// <summary>
        /// Copies podcasts collected in the activity's RSS object into the database, skipping
        /// titles already stored, and refreshes the list if anything was added.
        /// </summary>
        private void CheckForUpdate()
        {
            if (mActivity != null)
            {
                if (mActivity.IxtarexControl != null)
                {
                    bool ins = false;

                    // The shared collection stays locked from the count check through Clear, so
                    // the check, the inserts and the clear all see one set of items.
                    lock (mActivity.IxtarexControl.Rss.Podcasts)
                    {
                        if (mActivity.IxtarexControl.Rss.Podcasts.Count > 0)
                        {
                            using SQLiteConnection db = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"), true);

                            mActivity.IxtarexControl.Rss.Podcasts.All(e =>
                            {

                                // Duplicates are matched by Title only: a podcast whose title
                                // already has a row is skipped, otherwise it is inserted and ins
                                // is set.
                                if (db.Table<RallaVexDataBase.PodcastTable>().Where(pod => pod.Title.Equals(e.Title)).Count() > 0)
                                    return;

                                ins = true;
                                db.Insert(e);
                            });

                            // Emptied after the merge so the same batch is not handled again on
                            // the next call.
                            mActivity.IxtarexControl.Rss.Podcasts.Clear();
                        }
                    }
                    // The refresh and the toast happen outside the lock, and only if at least one
                    // row was inserted.
                    if (ins)
                    {
                        myAdapter.NotifyDataSetChanged();

                        ToastHelper.Make(mActivity, Resource.String.MENSAJE_PODCAST_ACTUALIZADO,
                                                Resource.Drawable.sound, ToastLength.Long).Show();
                    }
                }
            }
        }

        /// <summary>
        /// Loads the rows whose Year equals the saved default year, binds them, then merges pending
        /// items; SetPodcastList must come before CheckForUpdate because the merge calls
        /// myAdapter.NotifyDataSetChanged.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            SQLiteConnection db = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"), true);
            var list = db.Table<RallaVexDataBase.PodcastTable>().Where(s => s.Year.Equals(mPref.DefaultYear));

            SetPodcastList(list);

            CheckForUpdate();
        }

        /// <summary>
        /// Adapter that keeps no copy of the rows: count, items and ids all come from PodcastList
        /// on each call.
        /// </summary>
        private class PodcastAdapter : BaseAdapter
        {
            /// <summary>
            /// Caches a row's child views in that view's Tag; it extends Java.Lang.Object because
            /// Tag holds a Java object.
            /// </summary>
            private class HelperItem : Java.Lang.Object
            {
                public ImageView Icon { get; set; }

                public TextView Title { get; set; }
                public TextView Description { get; set; }
            }

            public TableQuery<RallaVexDataBase.PodcastTable> PodcastList { get; set; }

            public Activity Context { get; set; }

            public override int Count
            {
                get
                {
                    return PodcastList.Count();
                }
            }

            public override Java.Lang.Object GetItem(
                int position)
            {
                return PodcastList.ElementAt(position);
            }


            public override long GetItemId(
                int position)
            {
                // The id is the row's database key, not its position.
                return PodcastList.ElementAt(position).Id;
            }


            public override View GetView(
                      int position,
                      View view,
                      ViewGroup parent)
            {
                HelperItem helper;
                RallaVexDataBase.PodcastTable table = PodcastList.ElementAt(position);


                // A recycled view already carries its HelperItem, so FindViewById runs only when a
                // new row is inflated.
                if (view == null)
                {
                    view = Context.LayoutInflater.Inflate(Resource.Layout.podcast_list_item, parent, false);
                    helper = new HelperItem();
                    helper.Icon = view.FindViewById<ImageView>(Resource.Id.iconPodcastList);
                    helper.Title = view.FindViewById<TextView>(Resource.Id.titlePodcastList);
                    helper.Description = view.FindViewById<TextView>(Resource.Id.descriptionPodcastList);
                    view.Tag = helper;
                }
                else
                    helper = (HelperItem)view.Tag;

                // For example, Title "Intro" and Year 2015 give "[ Intro - 2015 ]".
                helper.Title.Text = string.Format("[ {0} - {1} ]", table.Title, table.Year);
                helper.Description.Text = table.Description;

                helper.Icon.SetBackgroundResource(table.IsFavorite > 0 ?Resource.Drawable.star_ok : Resource.Drawable.star_cancel);
                return view;
            }

        }

        /// <summary>
        /// Replaces the adapter on each call; it needs viewPodcastList from OnCreateView, and it
        /// sets myAdapter, which the click and merge code use.
        /// </summary>
        public void SetPodcastList(TableQuery<RallaVexDataBase.PodcastTable> table)
        {
            myAdapter = new PodcastAdapter();
            myAdapter.Context = Activity;
            myAdapter.PodcastList = table;
            viewPodcastList.Adapter = myAdapter;
        }
    }
}
