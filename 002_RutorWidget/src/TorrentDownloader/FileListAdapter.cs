/*
 * Feeds a list of torrent files to a ListView, with each row a radio button showing only the last
 * segment of the file's path. A row reuses convertView when one is given and inflates
 * listRadioView otherwise, and each position doubles as the item id.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MonoTorrent;

namespace RutorWidget.TorrentDownloader;

public class FileListAdapter : BaseAdapter<TorrentFile>
{
    private readonly IList<TorrentFile> _files;
    private readonly Activity _context;

    public FileListAdapter(Activity context, IList<TorrentFile> files)
    {
        _context = context;
        _files = files;
    }

    public override long GetItemId(int position) => position;

    public override View? GetView(int position, View? convertView, ViewGroup? parent)
    {
        convertView ??= _context.LayoutInflater.Inflate(Resource.Layout.listRadioView, parent, false);
        var file = _files[position];
        // A layout without the radio button is returned unchanged.
        var text = convertView?.FindViewById<AppCompatRadioButton>(Resource.Id.listRadioButton);
        if (text == null) return convertView;
        text.TextSize = 14;
        text.Text = file.Path.Split('/').Last();
        return convertView;
    }

    public override int Count => _files.Count;

    public override TorrentFile this[int position] => _files[position];
}
