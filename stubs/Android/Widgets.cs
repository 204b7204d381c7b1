// Stand-in for Android.Widget and Android.Webkit of Mono.Android: plain views keeping their state.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    [Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/LinearLayout", DoNotGenerateAcw = true)]
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public Orientation Orientation { get; set; }
    }

    [Register("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    [Register("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
    }

    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
        public float TextSize { get; set; } = 14;

    }

    [Register("android/widget/Button", DoNotGenerateAcw = true)]
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    [Register("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract class CompoundButton : Button
    {
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle() => Checked = !Checked;
        public bool Clickable { get; set; } = true;
        internal override bool HandlesClick => Clickable;
        /// <summary>
        /// Always reports the click as handled, while Android's CompoundButton returns whether a
        /// click listener actually ran after toggling.
        /// </summary>
        public override bool PerformClick() { Toggle(); base.PerformClick(); return true; }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    [Register("android/widget/CheckBox", DoNotGenerateAcw = true)]
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    [Register("android/widget/RadioButton", DoNotGenerateAcw = true)]
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Drawable Drawable { get; private set; }
        public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(null, bm);
        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;
    }

    [Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    [Register("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        /// <summary>
        /// Any value is stored as given; Android's ProgressBar clamps progress into its minimum to
        /// maximum range.
        /// </summary>
        public virtual int Progress { get; set; }
    }

    [Register("android/widget/RatingBar", DoNotGenerateAcw = true)]
    public class RatingBar : ProgressBar
    {
        public RatingBar(Context context) : base(context) { }
        public float Rating { get; set; }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    [Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action Changed;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    // A ListView builds one row per adapter item when its adapter is set or reports a change; a tap on a row
    // that takes no click itself is an item click.
    [Register("android/widget/ListView", DoNotGenerateAcw = true)]
    public class ListView : ViewGroup
    {
        IListAdapter adapter;
        public ListView(Context context) : base(context) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        internal override bool HandlesClick => ItemClick != null;

        internal override bool ClickFrom(View row)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(children.IndexOf(row)));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            /// <summary>
            /// Only the position is carried; Android's item-click arguments also give the parent,
            /// the row view and the row id.
            /// </summary>
            public ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old) old.Changed -= Build;
                adapter = value;
                if (adapter is BaseAdapter b) b.Changed += Build;
                Build();
            }
        }

        void Build()
        {
            RemoveAllViews();
            if (adapter == null) return;
            for (var i = 0; i < adapter.Count; i++)
            {
                // Every row is built at once with no view to reuse, whereas Android's ListView
                // builds only visible rows and passes scrolled-off ones back as convertView.
                var row = adapter.GetView(i, null, this);
                if (row != null) AddView(row);
            }
        }
    }

    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        /// <summary>
        /// The duration is ignored here; Android's toast keeps it and uses it for how long the text
        /// stays on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => new Toast(text?.ToString());
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));
        public void Show() => Android.App.AndroidHost.AddToast(text);
    }
}

namespace Android.Webkit
{
    [Register("android/webkit/WebSettings", DoNotGenerateAcw = true)]
    public class WebSettings : Java.Lang.Object
    {
        public bool AllowFileAccess { get; set; }
        public bool AllowFileAccessFromFileURLs { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; } = true;
        /// <summary>
        /// Does nothing in this stub, while Android's WebSettings records whether the page may be
        /// zoomed.
        /// </summary>
        public void SetSupportZoom(bool support) { }
    }

    // Loads nothing: keeps the url and a zoom level in steps (ZoomOut stops at the smallest step).
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : Android.Widget.AbsoluteLayout
    {
        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        int zoomStep;
        public void LoadUrl(string url) => Url = url;
        public void SetInitialScale(int scaleInPercent) { }
        public bool ZoomIn() { if (zoomStep >= 5) return false; zoomStep++; return true; }
        public bool ZoomOut() { if (zoomStep <= -5) return false; zoomStep--; return true; }
    }
}
