/*
 * Builds a search screen that filters the local podcast database by year, by favourite flag or by
 * a word in the description. OnCreateView inflates the layout and finds its widgets, and
 * OnActivityCreated fills the spinners and attaches the handlers. Each search runs its query on a
 * worker task while a loading screen is shown. If the query finds rows, they go to the main
 * activity's podcast list fragment and this fragment is popped off the back stack. If nothing
 * matches, the screen stays open and only the loading screen is closed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using SQLite;
using RallaVex.RallaVexDataBase;
using RallaVex.Preferences;
using RallaVex.Views;

namespace RallaVex.Fragments
{
	public class FindFragment: Fragment
	{
		#region Publicos
		#endregion
		#region Privados
		View mView = null;
		Spinner mYearView = null;
		Spinner mSagasView = null;
		EditText mTituloView = null;
		Button mSearchView = null;
		Button mFavoritesView = null;

		/// <summary>
		/// Created in OnCreateView and used by the year handler to store the last chosen year.
		/// </summary>
		PreferencesControl mPref = null;
		#endregion
		#region Eventos
		#endregion
		#region Metodos
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			mView = inflater.Inflate (Resource.Layout.FindLayout, container, false);

			mYearView = mView.FindViewById<Spinner> (Resource.Id.yearSpinner);
			mSagasView = mView.FindViewById<Spinner> (Resource.Id.sagasSpinner);
			mTituloView = mView.FindViewById<EditText> (Resource.Id.tituloText);
			mSearchView = mView.FindViewById<Button> (Resource.Id.searchButton);
			mFavoritesView = mView.FindViewById<Button> (Resource.Id.favoritesButton);

			mPref = new PreferencesControl (Activity);

			return mView;
		}
		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
		
			// Slot 0 holds a "none" placeholder, followed by every year from 2005 through the
			// current one. With a difference of 3, the array has 5 slots: the placeholder, then
			// 2005 through 2008.
			int years = DateTime.Now.Year - 2005;
			string[] YearValues = new string[years+2];

			YearValues [0] = "NINGUNO";

			for (int i = 0; i < years + 1; i++) 
			{
				YearValues [i + 1] = (2005 + i).ToString ();
			}

			ArrayAdapter adapter = new ArrayAdapter (Activity, Android.Resource.Layout.SelectDialogItem, YearValues);
			mYearView.Adapter = adapter;

			// Handlers are attached only after the adapters are set, so the spinner's first
			// selection event is handled with its data already in place.
			mYearView.ItemSelected += MYearView_ItemSelected;

			mSagasView.Adapter = new SagasAdapter(Activity);
			mSagasView.ItemSelected += MSagasView_ItemSelected;

			mSearchView.Click += MSearchView_Click;
			mFavoritesView.Click += MFavoritesView_Click;
		}

		/// <summary>
		/// Lists the entries of the sagaNombre string array. Each row shows the text before the
		/// first '|' as the title and the text after it as the body.
		/// </summary>
		class SagasAdapter : BaseAdapter
		{
			Context mContext = null;
			public string[] mArray{ get; set; }
			LayoutInflater Inflater { get; set; }

			/// <summary>
			/// Caches a row's two text views in the view's Tag. A recycled row can then skip
			/// FindViewById. It derives from Java.Lang.Object because View.Tag holds a Java object.
			/// </summary>
			class SagaHelper : Java.Lang.Object
			{
				public TextView Title{ get; set; }
				public TextView Text{ get; set; }
			}

			public SagasAdapter(Context context)
			{
				mContext = context;
				Inflater = LayoutInflater.FromContext (context);
				mArray = context.Resources.GetStringArray (Resource.Array.sagaNombre);

			}
			public override int Count 
			{
				get 
				{
					return mArray.Length;
				}
			}
			public override Java.Lang.Object GetItem(int position)
			{
				return mArray[position];
			}
			public override long GetItemId(int position)
			{
				return position;
			}
			public override View GetView(int position, View v, ViewGroup parent)
			{
				SagaHelper helper;

				// A null view means Android has no recycled row to reuse, so a new row is inflated
				// and its helper is stored. Otherwise the helper is taken back from Tag.
				if (v == null) 
				{
					v = Inflater.Inflate (Resource.Layout.SagaListItemLayout, parent, false);
					helper = new SagaHelper ();

					helper.Title = v.FindViewById<TextView> (Resource.Id.tagView);
					helper.Text = v.FindViewById<TextView> (Resource.Id.sagaTextView);

					v.Tag = helper;
				}
				else 
				{
					helper = v.Tag as SagaHelper;	
				}
					
				// Each entry must contain at least one '|'. Without it, stringValues[1] is out of
				// range and throws.
				string[] stringValues = mArray [position].Split ('|');

				helper.Title.Text = stringValues[0];
				helper.Text.Text = stringValues[1];
				return v;
			}
		}
		void MSagasView_ItemSelected (object sender, AdapterView.ItemSelectedEventArgs e)
		{
			
		}

		/// <summary>
		/// Runs on every spinner selection, including the initial one. Position 0 is the
		/// placeholder, so it does nothing.
		/// </summary>
		async void MYearView_ItemSelected (object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (e.Position == 0)
				return;
			
			ArrayAdapter adapter = mYearView.Adapter as ArrayAdapter;

			// The selected label is parsed back into the year number used in the query.
			int year = int.Parse (adapter.GetItem (mYearView.SelectedItemPosition).ToString ());

			var ListaPodcast = Task.Run (() => 
				{
					var  db = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"),true);

					return db.Table<PodcastTable> ().Where (s => s.Year == year);
				});

			MainActivity ma = Activity as MainActivity;

			var loading = LoadingScreen.GetLoadingScreen (Activity);
			loading.Show ();

			// Awaiting returns control to the UI thread, so the fragment manager and the views can
			// be touched after this point.
			var items = await ListaPodcast;

			if(items.Any())
			{
				// The year of the first result is saved as the preference default. It equals the
				// selected year because of the filter.
				mPref.DefaultYear = items.ElementAt(0).Year;
				
				ma.PodcastListFragment.SetPodcastList (items);

				// Pops this fragment, which the main menu added with AddToBackStack, so the list
				// with the new results is shown.
				ma.OnBackPressed ();
			}

			loading.Dismiss ();
		}
		async void MFavoritesView_Click (object sender, EventArgs e)
		{
			var ListaPodcast = Task.Run (() => 
				{
					var  db = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"),true);

					// Rows with IsFavorite above zero count as favourites.
					return db.Table<PodcastTable> ().Where (p => p.IsFavorite>0);
				});

			MainActivity ma = Activity as MainActivity;

			var loading = LoadingScreen.GetLoadingScreen (Activity);
			loading.Show ();

			var items = await ListaPodcast;

			if(items.Any())
			{
				ma.PodcastListFragment.SetPodcastList (items);

				ma.OnBackPressed ();
			}

			loading.Dismiss ();
		}
		async void MSearchView_Click (object sender, EventArgs e)
		{
			// An empty box starts no search. The text is trimmed only after this check.
			if (string.IsNullOrEmpty (mTituloView.Text)) 
				return;

			string texto = mTituloView.Text.Trim ();

			var ListaPodcast = Task.Run (() => 
				{
					var  db = new SQLiteConnection(FileAccessHelper.GetLocalFilePath("rallavex.db"),true);

					// Matches podcasts whose Description contains the trimmed text.
					return db.Table<PodcastTable> ().Where (s => s.Description.Contains(texto));
				});

			MainActivity ma = Activity as MainActivity;

			var loading = LoadingScreen.GetLoadingScreen (Activity);
			loading.Show ();

			var items = await ListaPodcast;

			if(items.Any())
			{
				ma.PodcastListFragment.SetPodcastList (items);
				
				ma.OnBackPressed();
			}

			loading.Dismiss();
		}
		#endregion
	}
}
