/*
 * Shows a dialog that lists a torrent's files through FileListAdapter and passes the tapped
 * position to the callback given at construction. OnCreate dismisses the fragment when no list was
 * supplied, before any dialog is built. Otherwise OnCreateDialog inflates dialogListView and wires
 * the list into it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using MonoTorrent;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace RutorWidget.TorrentDownloader;

public class FileListDialog : AppCompatDialogFragment
{
    /// <summary>
    /// The list and the pick's handler live only in this instance; a fragment rebuilt by the system
    /// through the default constructor does not have them and closes.
    /// </summary>
    private readonly IList<TorrentFile> _files;
    private readonly Action<int> _onFilePicked;

    public FileListDialog()
    {
    }

    public FileListDialog(IList<TorrentFile> files, Action<int> onFilePicked)
    {
        _files = files;
        _onFilePicked = onFilePicked;
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        if (_files != null) return;
        // Turning off ShowsDialog stops the fragment from building a dialog around the missing
        // list.
        ShowsDialog = false;
        Dismiss();
    }


    public override Dialog OnCreateDialog(Bundle savedInstanceState)
    {
        var dialogBuilder = new AlertDialog.Builder(Activity);
        var view = Activity!.LayoutInflater.Inflate(Resource.Layout.dialogListView, null);
        ListView? listView = view?.FindViewById<ListView>(Resource.Id.FilesListView);
        if (listView != null)
        {
            listView.Adapter = new FileListAdapter(Activity, _files);
            listView.ItemClick += (_, e) =>
            {
                // Dismiss is called before the callback, which receives the zero-based index into
                // _files.
                Dismiss();
                _onFilePicked(e.Position);
            };
        }

        dialogBuilder.SetView(view);
        return dialogBuilder.Create();
    }
}
