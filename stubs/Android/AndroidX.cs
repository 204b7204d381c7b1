// Stand-in for AndroidX (Activity, Fragment, AppCompat, RecyclerView, ViewPager, SwipeRefreshLayout): lists and pages are built from their adapters at once.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.Activity
{
    [Register("androidx/activity/ComponentActivity", DoNotGenerateAcw = true)]
    public class ComponentActivity : Android.App.Activity { }
}

namespace AndroidX.Fragment.App
{
    [Register("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        FragmentManager fragments;
        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this);
    }

    [Register("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager(FragmentActivity activity) { Activity = activity; }
        internal FragmentActivity Activity { get; }

        // Runs a fragment up to a made view: OnCreate, OnCreateView, OnViewCreated.
        internal View Attach(Fragment fragment, ViewGroup container)
        {
            fragment.Activity = Activity;
            fragment.FragmentManager = this;
            fragment.Created(container);
            return fragment.View;
        }
    }

    [Register("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public View View { get; private set; }
        public FragmentManager FragmentManager { get; internal set; }

        /// <summary>
        /// Runs synchronously with a null Bundle every time, and no attach, start, resume, pause or
        /// destroy callback ever runs; an AndroidX fragment gets its saved state back after
        /// recreation and goes through the whole lifecycle.
        /// </summary>
        internal void Created(ViewGroup container)
        {
            OnCreate(null);
            View = OnCreateView(Activity.LayoutInflater, container, null);
            if (View != null) OnViewCreated(View, null);
        }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
    }

    [Register("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }
        public bool ShowsDialog { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        /// <summary>
        /// Everything here happens before Show returns and the tag is ignored; in AndroidX, Show
        /// commits a fragment transaction, so OnCreate, OnCreateDialog and OnCreateView run later,
        /// when the manager executes it.
        /// </summary>
        public virtual void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Activity;
            FragmentManager = manager;
            OnCreate(null);
            if (!ShowsDialog) return;
            Dialog = OnCreateDialog(null);
            var view = OnCreateView(Activity.LayoutInflater, null, null);
            if (view != null)
            {
                Dialog.SetContentView(view);
                OnViewCreated(view, null);
            }
            Dialog.Show();
        }

        /// <summary>
        /// Only the dialog closes here; the AndroidX DialogFragment also removes itself from its
        /// fragment manager.
        /// </summary>
        public virtual void Dismiss() => Dialog?.Dismiss();
    }

    // Pages are the adapter's GetItem fragments; FragmentStatePagerAdapter makes them when the pager asks.
    [Register("androidx/fragment/app/FragmentStatePagerAdapter", DoNotGenerateAcw = true)]
    public abstract class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        public const int BehaviorResumeOnlyCurrentFragment = 1;
        readonly FragmentManager manager;
        protected FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }
        protected FragmentStatePagerAdapter(FragmentManager fm, int behavior) { manager = fm; }
        public abstract Fragment GetItem(int position);

        internal override (Java.Lang.Object key, View view) MakePage(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            return (fragment, manager.Attach(fragment, container));
        }
    }

}

namespace AndroidX.AppCompat.App
{
    [Register("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            // Only copies the activity title into an untitled toolbar; AndroidX makes the toolbar
            // the activity's action bar, so menus and SupportActionBar work through it.
            if (toolbar != null && string.IsNullOrEmpty(toolbar.Title)) toolbar.Title = Title;
        }
    }

    [Register("androidx/appcompat/app/AppCompatDialog", DoNotGenerateAcw = true)]
    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
    }

    [Register("androidx/appcompat/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : AppCompatDialog
    {
        protected AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly AlertParams p = new AlertParams();
            public Builder(Context context) { this.context = context; }
            public Builder SetTitle(string title) { p.Title = title; return this; }
            public Builder SetView(View view) { p.View = view; return this; }
            public AlertDialog Create() { var d = new AlertDialog(context); p.Apply(d); return d; }
        }
    }

    [Register("androidx/appcompat/app/AppCompatDialogFragment", DoNotGenerateAcw = true)]
    public class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment { }
}

namespace AndroidX.AppCompat.Widget
{
    // The navigation arrow is a child button named "navigation" (tap it by that name).
    [Register("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
    public class Toolbar : ViewGroup
    {
        readonly ImageButton navigation;
        readonly TextView title;

        public Toolbar(Context context) : base(context)
        {
            navigation = new ImageButton(context) { hostName = "navigation", Visibility = ViewStates.Gone };
            title = new TextView(context) { hostName = "title" };
            AddView(navigation);
            AddView(title);
        }

        public string Title { get => title.Text; set => title.Text = value ?? ""; }

        public void SetNavigationOnClickListener(View.IOnClickListener listener)
        {
            navigation.SetOnClickListener(listener);
            navigation.Visibility = listener == null ? ViewStates.Gone : ViewStates.Visible;
        }
    }

    [Register("androidx/appcompat/widget/AppCompatCheckBox", DoNotGenerateAcw = true)]
    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
    }

    [Register("androidx/appcompat/widget/AppCompatRadioButton", DoNotGenerateAcw = true)]
    public class AppCompatRadioButton : RadioButton
    {
        public AppCompatRadioButton(Context context) : base(context) { }
    }

}

namespace AndroidX.RecyclerView.Widget
{
    // Rows are made (OnCreateViewHolder + OnBindViewHolder) for every item when the adapter is set or changes.
    [Register("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;
        readonly List<ViewHolder> holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context) { }

        public void SetLayoutManager(LayoutManager layout) { }
        public Adapter GetAdapter() => adapter;

        public void SetAdapter(Adapter value)
        {
            adapter?.views.Remove(this);
            adapter = value;
            adapter?.views.Add(this);
            Rebuild();
        }

        /// <summary>
        /// Makes and binds a holder for every item, with no recycling; a real RecyclerView creates
        /// holders only for the rows its layout manager lays out on screen and reuses them as rows
        /// scroll.
        /// </summary>
        internal void Rebuild()
        {
            RemoveAllViews();
            holders.Clear();
            if (adapter == null) return;
            for (var i = 0; i < adapter.ItemCount; i++)
            {
                var holder = Make(i);
                holders.Add(holder);
                AddView(holder.ItemView);
            }
        }

        internal void Rebind(int position)
        {
            if (position < 0 || position >= holders.Count || position >= adapter.ItemCount) return;
            var old = holders[position];
            if (old.ItemViewType == adapter.GetItemViewType(position))
            {
                adapter.OnBindViewHolder(old, position);
                return;
            }
            var holder = Make(position);
            RemoveView(old.ItemView);
            AddView(holder.ItemView, position);
            holders[position] = holder;
        }

        ViewHolder Make(int position)
        {
            var type = adapter.GetItemViewType(position);
            var holder = adapter.OnCreateViewHolder(this, type);
            holder.ItemViewType = type;
            adapter.OnBindViewHolder(holder, position);
            return holder;
        }

        [Register("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> views = new List<RecyclerView>();
            public abstract int ItemCount { get; }
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => -1;
            public void NotifyDataSetChanged() { foreach (var v in views.ToArray()) v.Rebuild(); }
            public void NotifyItemChanged(int position) { foreach (var v in views.ToArray()) v.Rebind(position); }
        }

        [Register("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView)); }
            public View ItemView { get; }
            public int ItemViewType { get; internal set; }
        }

        [Register("androidx/recyclerview/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
        public abstract class LayoutManager : Java.Lang.Object { }
    }

    [Register("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { }
    }
}

namespace AndroidX.ViewPager.Widget
{
    [Register("androidx/viewpager/widget/PagerAdapter", DoNotGenerateAcw = true)]
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;
        internal readonly List<ViewPager> pagers = new List<ViewPager>();

        public abstract int Count { get; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual void NotifyDataSetChanged() { foreach (var p in pagers.ToArray()) p.Build(); }
        internal virtual (Java.Lang.Object key, View view) MakePage(ViewGroup container, int position) => (null, null);
    }

    // A title strip inside a ViewPager (its decor): the pager fills it with tappable titles named "tab0", "tab1", ...
    [Register("androidx/viewpager/widget/PagerTitleStrip", DoNotGenerateAcw = true)]
    public class PagerTitleStrip : ViewGroup
    {
        public PagerTitleStrip(Context context) : base(context) { }
    }

    [Register("androidx/viewpager/widget/PagerTabStrip", DoNotGenerateAcw = true)]
    public class PagerTabStrip : PagerTitleStrip
    {
        public PagerTabStrip(Context context) : base(context) { }
    }

    // Shows its title strip (when it holds one) and the current page's view; every page is made when the adapter is set.
    [Register("androidx/viewpager/widget/ViewPager", DoNotGenerateAcw = true)]
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        PagerTitleStrip strip;
        readonly FrameLayout page;
        readonly List<(Java.Lang.Object key, View view)> pages = new List<(Java.Lang.Object, View)>();

        public ViewPager(Context context) : base(context)
        {
            page = new FrameLayout(context) { hostName = "page" };
            AddView(page);
        }

        public override void AddView(View child, int index)
        {
            if (child is not PagerTitleStrip s) { base.AddView(child, index); return; }
            strip = s;
            base.AddView(child, 0);
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter?.pagers.Remove(this);
                adapter = value;
                adapter?.pagers.Add(this);
                current = 0;
                pages.Clear();
                Build();
            }
        }

        public int CurrentItem
        {
            get => current;
            set
            {
                // An out-of-range value is ignored here; ViewPager clamps it to the first or last
                // page and moves there.
                if (adapter == null || value < 0 || value >= adapter.Count || value == current) return;
                current = value;
                Show();
                PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
            }
        }


        /// <summary>
        /// Every page is made at once; ViewPager keeps only the current page and its neighbours
        /// within the offscreen page limit, one by default, and asks the adapter for others as the
        /// user pages.
        /// </summary>
        internal void Build()
        {
            var count = adapter?.Count ?? 0;
            for (var i = 0; i < count; i++)
            {
                if (i < pages.Count && pages[i].key != null && adapter.GetItemPosition(pages[i].key) != PagerAdapter.PositionNone) continue;
                var made = adapter.MakePage(page, i);
                if (i < pages.Count) pages[i] = made; else pages.Add(made);
            }
            if (pages.Count > count) pages.RemoveRange(count, pages.Count - count);
            strip?.RemoveAllViews();
            for (var i = 0; strip != null && i < count; i++)
            {
                var position = i;
                // Every page title becomes a child here; PagerTitleStrip shows only the current
                // title and its neighbours.
                var title = new TextView(Context) { Text = adapter.GetPageTitleFormatted(i)?.ToString() ?? "", hostName = "tab" + i };
                title.Click += (s, e) => CurrentItem = position;
                strip.AddView(title);
            }
            if (current >= count) current = Math.Max(0, count - 1);
            Show();
        }

        void Show()
        {
            page.RemoveAllViews();
            for (var i = 0; strip != null && i < strip.ChildCount; i++) strip.GetChildAt(i).Selected = i == current;
            var view = current < pages.Count ? pages[current].view : null;
            if (view == null) return;
            (view.Parent as ViewGroup)?.RemoveView(view);
            page.AddView(view);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    // A pull is AndroidHost.Refresh(): it sets Refreshing and calls the refresh listener.
    [Register("androidx/swiperefreshlayout/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
    public class SwipeRefreshLayout : ViewGroup
    {
        IOnRefreshListener listener;
        public SwipeRefreshLayout(Context context) : base(context) { }
        public bool Refreshing { get; set; }
        public event EventHandler Refresh;
        public void SetOnRefreshListener(IOnRefreshListener l) => listener = l;

        internal void Pull()
        {
            if (!Enabled) return;
            Refreshing = true;
            listener?.OnRefresh();
            Refresh?.Invoke(this, EventArgs.Empty);
        }

        public interface IOnRefreshListener : IJavaObject { void OnRefresh(); }
    }
}

namespace AndroidX.Core.Content
{
    [Register("androidx/core/content/ContextCompat", DoNotGenerateAcw = true)]
    public class ContextCompat : Java.Lang.Object
    {
        /// <summary>
        /// Always calls StartForegroundService; ContextCompat falls back to StartService on older
        /// Android releases that lack foreground service starts.
        /// </summary>
        public static void StartForegroundService(Context context, Intent intent) => context.StartForegroundService(intent);
    }
}

namespace AndroidX.AppCompat.Content.Res
{
    [Register("androidx/appcompat/content/res/AppCompatResources", DoNotGenerateAcw = true)]
    public sealed class AppCompatResources : Java.Lang.Object
    {
    }
}
