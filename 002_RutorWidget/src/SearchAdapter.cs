/*
 * Shows search results from a string-keyed dictionary as list rows, each with a text line of name
 * and size plus a bitmap. The text and the image share one click listener, built from the row's
 * entry, the activity and the stored uri. Rows are picked by position from an array copy of the
 * dictionary.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RutorWidget
{
    public class SearchAdapter : BaseAdapter<KeyValuePair<string, GetAllData.PageData>>
    {
        private readonly Dictionary<string, GetAllData.PageData> _collection;
        private readonly Activity _context;
        /// <summary>
        /// Passed unchanged to every click listener this adapter creates.
        /// </summary>
        private readonly string _uri;

        public SearchAdapter(Activity context, SearchDict collection, string uri)
        {
            _uri = uri;
            _context = context;
            _collection = collection;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.ListItem, null);

            var item = _collection.ToArray()[position];
            // A new listener is made on every call and replaces the one on a reused view, so
            // clicks always act on the entry the row shows now.
            var itemClickListener = new ItemClickListener(item, _context, _uri);

            TextView name = view?.FindViewById<TextView>(Resource.Id.textView);
            name.SetOnClickListener(itemClickListener);
            // Puts the name and the size on separate lines.
            name.Text = $"{item.Value.Name}{Environment.NewLine}{item.Value.Size}";
            ImageView im = view.FindViewById<ImageView>(Resource.Id.imageView);
            im.SetOnClickListener(itemClickListener);
            view.FindViewById<ImageView>(Resource.Id.imageView)?.SetImageBitmap(item.Value.Bitmap);
            return view;
        }

        public override int Count => _collection.Count;

        public override KeyValuePair<string, GetAllData.PageData> this[int position] => _collection.ToArray()[position];
    }
}
