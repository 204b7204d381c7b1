/*
 * Binds a dictionary of category keys and checked flags to a list of checkbox rows, and writes
 * each toggle back into that same dictionary the caller passed in. Rows are picked by position
 * from an array copy of the dictionary, so row order follows the dictionary's enumeration order. A
 * reused row keeps its single handler, which finds its current key through the checkbox-to-key
 * map.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;

namespace RutorWidget
{
    public class CheckBoxItemAdapter : BaseAdapter<KeyValuePair<string, bool>>
    {
        private readonly Dictionary<string, bool> _categories;
        private readonly Activity _context;
        /// <summary>
        /// Holds the category key each checkbox view shows now. The handler looks its key up here,
        /// so a reused row writes to its new category.
        /// </summary>
        private readonly Dictionary<AppCompatCheckBox, string> _rowKeys = new();

        public CheckBoxItemAdapter(Activity context, Dictionary<string, bool> categories)
        {
            _context = context;
            _categories = categories;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.Categories, null);

            // ToArray copies the whole dictionary on every call, so each row costs time in
            // proportion to the number of categories.
            var item = _categories.ToArray()[position];
            AppCompatCheckBox checkBox = view.FindViewById<AppCompatCheckBox>(Resource.Id.checkBoxItem);

            // A recycled row shows another category; its handler, added once, reads the row's
            // current key.
            var isRecycled = checkBox.Text != "";
            // The key must be updated before Checked is set, because setting Checked can fire the
            // handler. With the new key already in place, the handler writes the item's own value
            // to that key.
            _rowKeys[checkBox] = item.Key;
            checkBox.Checked = item.Value;
            checkBox.Text = Settings.Categories[item.Key];
            if (isRecycled)
                return view;

            checkBox.CheckedChange += (sender, args) =>
            {
                _categories[_rowKeys[checkBox]] = args.IsChecked;
            };
            return view;
        }

        public override int Count => _categories.Count;

        public override KeyValuePair<string, bool> this[int position] => _categories.ToArray()[position];
    }

}
