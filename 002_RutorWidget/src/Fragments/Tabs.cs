/*
 * Fragment for one tab that loads a release list, inserts an "Ad" placeholder entry, and shows the
 * list in a RecyclerView. GetData does its work on a background task. If the source JSON's MD5
 * matches the last one and data is already held, it reuses the collection; otherwise it rebuilds
 * the collection and then loads each release image in a second task, redrawing that row on the UI
 * thread. OnViewCreated and UpdateRecyclerView attach a new TabRecycleViewAdapter over the same
 * collection. OnTouchListener turns pull-to-refresh off while a finger is down or moving and back
 * on when it lifts or the gesture is cancelled.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using RutorWidget.Adapters;

namespace RutorWidget.Fragments
{
	public class OnTouchListener(AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout swipeRefresh)
		: Java.Lang.Object, View.IOnTouchListener
	{
		private readonly AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout _swipeRefresh = swipeRefresh;

		public bool OnTouch(View? v, MotionEvent? e)
		{
			// Other actions leave the refresh state unchanged. Returning false lets the touch
			// still reach the view.
			switch (e.Action)
			{
				case MotionEventActions.Cancel:
				case MotionEventActions.Up:
					_swipeRefresh.Enabled = true;
					break;
				case MotionEventActions.Move:
				case MotionEventActions.Down:
					_swipeRefresh.Enabled = false;
					break;
			}

			return false;
		}
	}

	public class Tabs : Fragment
	{
		public RecyclerView MRecyclerView;
		private View _mView;
		private SearchDict _collection;
		private readonly GetVideoCollection _videoCollection;
		public string Title;
		private readonly string _uri;
		public SearchDict Collection => _collection;
		private string _md5Hash;

		/// <summary>
		/// The framework uses the parameterless constructor when it recreates the fragment, and it
		/// leaves _collection, _videoCollection and _uri null. OnViewCreated then passes the new
		/// view to the instance held in Statics.Tabs.
		/// </summary>
		public Tabs()
		{
		}

		public Tabs(string uri, string title)
		{
			_collection = new SearchDict();
			_videoCollection = new GetVideoCollection();
			_uri = uri;
			Title = title;
		}

		private void ShowCollection()
		{
			Act.ActClass.RunOnUiThread(UpdateRecyclerView);
		}

		public async void GetData(string genreUri)
		{
			try
			{
				await Task.Run(() =>
				{
					// An empty genreUri falls back to the tab's own address.
					var uri = genreUri == "" ? _uri : genreUri;
					Act.ActClass.HideCollection();
					var md5Hash = _videoCollection.CheckMd5OfJson(uri);
					// The collection is reused only when it already holds entries and the hash
					// matches, so the first load always downloads.
					if (_collection.Count > 0 && _md5Hash == md5Hash)
					{
						Act.ActClass.ShowCollection();
						ShowCollection();
						return;
					}

					var releases = _videoCollection.GetData(uri, false, 15000);
					_collection.Clear();
					var count = 0;
					foreach (var (key, pageData) in releases)
					{
						// Duplicate keys are skipped and do not count toward the ad positions.
						if (_collection.ContainsKey(key)) continue;
						_collection.Add(key, pageData);
						count++;
						// The placeholder follows the release whose running count equals
						// AdPlace[0] or AdPlace[1]. Because "Ad" is a single key, it is added
						// once: if it went in at AdPlace[0], reaching AdPlace[1] adds nothing.
						if (count != Statics.AdPlace![0] && count != Statics.AdPlace[1]) continue;
						if (!_collection.ContainsKey("Ad"))
							_collection.Add("Ad", new GetAllData.PageData());
					}

					// The hash is stored only once the list is rebuilt, so a failed GetData is
					// tried again on the next load.
					_md5Hash = md5Hash;
					Act.ActClass.ShowCollection();
					ShowCollection();
					Task.Run(() =>
					{
						// Images are loaded one entry at a time by position, skipping the
						// placeholder; each finished image redraws only its own row.
						for (var i = 0; i < _collection.Count; i++)
						{
							var key = _collection.ToArray()[i].Key;
							if (key == "Ad")
								continue;
							var value = _collection.ToArray()[i].Value;
							value.Bitmap = _videoCollection.GetImage(Statics.SettingsValues!.ContentUri + key + "/" +
							                                         value.ImageName);
							_collection[key] = value;
							Act.ActClass.RunOnUiThread(() =>
							{
								// If the view was not attached when the image arrived, the adapter
								// is created here so the row can still be redrawn.
								if (MRecyclerView == null)
								{
									MRecyclerView = _mView?.FindViewById<RecyclerView>(Resource.Id.TabView);
									MRecyclerView?.SetAdapter(new TabRecycleViewAdapter(Act.ActClass, _collection,
										GetVideoCollection.WhoAreYou.Download));
								}

								MRecyclerView?.GetAdapter()?.NotifyItemChanged(Array.IndexOf(_collection.Keys.ToArray(), key));
							});
						}
					});
				});
			}
			catch (Exception e)
			{
				Statics.Log("ERROR on GetData in Tabs -> " + e.Message, true);
			}
		}

		public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
		{
			try
			{
				return inflater.Inflate(Resource.Layout.rv_tabs, container, false);
			}
			catch (Exception e)
			{
				Statics.Log("Tabs - OnCreateView() -> " + e.Message, true);
				return null;
			}
		}

		public override void OnViewCreated(View view, Bundle? savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			_mView = view;
			MRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.TabView);
			int pos;
			if (savedInstanceState == null)
				pos = -1;
			else
			{
				pos = savedInstanceState.GetInt("POSITION");
				Title = savedInstanceState.GetString("TITLE");
			}

			// On restore, the recreated view is handed to the instance at the saved position in
			// Statics.Tabs, since that instance holds the collection.
			if (pos > -1)
			{
				Statics.Tabs![pos].MRecyclerView = MRecyclerView;
				Statics.Tabs[pos]._mView = view;
			}

			ShowCollection();
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			// Saves the tab's index in Statics.Tabs found by title, which is -1 if no tab matches;
			// OnViewCreated treats -1 as nothing to restore.
			outState?.PutInt("POSITION", Statics.Tabs!.FindIndex(x => x.Title == Title));
			outState?.PutString("TITLE", Title);
			if (outState != null) base.OnSaveInstanceState(outState);
		}

		private void UpdateRecyclerView()
		{
			try
			{
				// Without a RecyclerView, a detached layout is inflated so the adapter has a view
				// to attach to.
				if (MRecyclerView != null)
				{
					MRecyclerView?.SetAdapter(new TabRecycleViewAdapter(Act.ActClass, _collection,
						GetVideoCollection.WhoAreYou.Download));
				}
				else
				{
					_mView = Act.ActClass.LayoutInflater.Inflate(Resource.Layout.rv_tabs, null);
					MRecyclerView = _mView?.FindViewById<RecyclerView>(Resource.Id.TabView);
					MRecyclerView?.SetAdapter(new TabRecycleViewAdapter(Act.ActClass, _collection,
						GetVideoCollection.WhoAreYou.Download));
				}

				var adapter = MRecyclerView?.GetAdapter();
				adapter?.NotifyDataSetChanged();
			}
			catch (Exception e)
			{
				Statics.Log("ERROR - Tabs - ShowCollection -> " + e.Message, true);
			}
		}
	}
}
