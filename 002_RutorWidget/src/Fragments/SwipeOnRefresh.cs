/*
 * Responds to the pull-to-refresh gesture by reloading the list for the currently selected tab.
 * The per-tab lists and adapter are shared with the creator, so replacing an entry is visible to
 * anything holding the same list.
 */
using AndroidX.SwipeRefreshLayout.Widget;
using System.Collections.Generic;
using System.Linq;

namespace RutorWidget.Fragments
{
    class SwipeOnRefresh : Java.Lang.Object, SwipeRefreshLayout.IOnRefreshListener
    {
        private readonly SwipeRefreshLayout _swipeRefresh;
        private List<GetVideoCollection> _videoCollections;
        private List<Dictionary<string, GetAllData.PageData>> _collection;
        private Adapter _adapter;

        public SwipeOnRefresh(SwipeRefreshLayout swipeRefresh, List<Dictionary<string, GetAllData.PageData>> collection,
            List<GetVideoCollection> videoCollections, Adapter adapter)
        {
            _collection = collection;
            _adapter = adapter;
            _videoCollections = videoCollections;
            _swipeRefresh = swipeRefresh;
        }

        public void OnRefresh()
        {
            // All three lists are indexed by the current tab, so they must be parallel and long
            // enough for it. The emptied list is passed to GetData, and its result replaces that
            // tab's slot.
            _collection[Act.CurrentTabPosition].Clear();
            _collection[Act.CurrentTabPosition] =
                _videoCollections[Act.CurrentTabPosition]
                    .GetData(Act
                        .GetUri(Act.Categories.ElementAt(Act.CurrentTabPosition).Key),
                        _collection[Act.CurrentTabPosition]);

            _adapter.NotifyDataSetChanged();
            // Hides the spinner only after loading returns.
            _swipeRefresh.Refreshing = false;
        }
    }
}
