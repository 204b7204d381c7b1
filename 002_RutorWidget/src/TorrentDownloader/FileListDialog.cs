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
    /// The list lives only in this instance; a fragment rebuilt by the system through the default
    /// constructor would not have it.
    /// </summary>
    private readonly IList<TorrentFile> _files;

    public FileListDialog(IList<TorrentFile> files)
    {
        _files = files;
    }


    public override Dialog OnCreateDialog(Bundle savedInstanceState)
    {
        var dialogBuilder = new AlertDialog.Builder(Activity);
        // No parent is given, so layout params on the root of the inflated view are ignored; the
        // dialog sizes the view itself.
        var view = Activity!.LayoutInflater.Inflate(Resource.Layout.dialogListView, null);
        ListView? listView = view?.FindViewById<ListView>(Resource.Id.FilesListView);
        if (listView != null)
        {
            listView.Adapter = new FileListAdapter(Activity, _files);
        }

        dialogBuilder.SetView(view);
        return dialogBuilder.Create();
    }
}
