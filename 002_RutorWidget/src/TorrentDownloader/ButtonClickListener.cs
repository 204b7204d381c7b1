/*
 * Routes taps on a download row's buttons by view id, and routes the stop button by its current
 * label. Each action is a task on the row's TorrentDownloader, handed to Run. Run awaits it, logs
 * a failure and then refreshes DownloaderActivity on the UI thread. After a delete,
 * StopIdleServices stops the foreground services no remaining entry needs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace RutorWidget.TorrentDownloader;

/// <summary>
/// The buttons of a download row. The stop button's label (set by DownloaderListAdapter) says what it
/// does: "Stop", "Start", "Stop Tv" or "Сменить файл".
/// </summary>
public class ButtonClickListener : Java.Lang.Object, View.IOnClickListener
{
    private readonly TorrentDownloader _item;

    public ButtonClickListener(TorrentDownloader item)
    {
        _item = item;
    }

    public void OnClick(View? v)
    {
        // Buttons outside an Activity context are ignored, since playback, dialogs and refresh all
        // need one.
        if (v?.Context is not Activity activity) return;
        switch (v.Id)
        {
            case Resource.Id.buttonPlay:
                Play(activity);
                break;
            case Resource.Id.buttonShareTv:
                Run(activity, _item.ShareTvAsync());
                break;
            case Resource.Id.buttonDelete:
                Run(activity, _item.DeleteAsync());
                StopIdleServices(activity);
                break;
            case Resource.Id.buttonStop:
                switch (((Button)v).Text)
                {
                    case "Start":
                        // The service is started before the torrent so the download has its
                        // foreground service while it runs.
                        _item.StartService(activity);
                        Run(activity, _item.StartAsync());
                        break;
                    case "Stop Tv":
                        _item.StopTv();
                        // Nothing to await after StopTv; the completed task only triggers the row
                        // refresh.
                        Run(activity, Task.CompletedTask);
                        break;
                    case "Сменить файл":
                        // The file dialog needs a support fragment manager, so a plain Activity
                        // gets no dialog.
                        if (activity is AppCompatActivity compat)
                            new FileListDialog(_item.Torrent.Files, index => Run(activity, _item.ChangeFileAsync(index)))
                                .Show(compat.SupportFragmentManager, "files");
                        break;
                    // Covers "Stop" and any label not matched above.
                    default:
                        Run(activity, _item.StopAsync());
                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Opens the player app on the stream's URI, or on the file when there is no stream, asking it to
    /// resume at the kept position; DownloaderActivity keeps the position it returns.
    /// </summary>
    private void Play(Activity activity)
    {
        var file = _item.FileToPlay;
        if (file == null) return;
        // A running stream wins over the local file.
        var uri = _item.UriStream != null
            ? Android.Net.Uri.Parse(_item.UriStream.Uri.ToString())
            : Android.Net.Uri.FromFile(new Java.IO.File(file.FullPath));
        var intent = new Intent(Intent.ActionView);
        intent.SetPackage(Statics.SettingsValues?.PlayerPackage);
        intent.SetDataAndType(uri, "video/*");
        intent.PutExtra("title", file.Path.Split('/').Last());
        intent.PutExtra("from_start", false);
        // VideoPosition "90000#5400000" resumes at 90000; a null or unparsable value starts at 0.
        intent.PutExtra("position", long.TryParse(_item.Settings.VideoPosition?.Split('#')[0], out var position) ? position : 0L);
        try
        {
            // The request code ties the player's result back to this entry in
            // DownloaderActivity.OnActivityResult.
            activity.StartActivityForResult(intent, _item.Settings.VlcRequestCode);
        }
        catch (ActivityNotFoundException e)
        {
            Statics.Log($"ERROR on ButtonClickListener - Play -> {e.Message}", true);
            Statics.ShowToast(activity, "Плеер " + Statics.SettingsValues?.PlayerPackage + " не найден");
        }
    }

    /// <summary>Refreshes the rows once the action is done.</summary>
    private static async void Run(Activity activity, Task action)
    {
        try
        {
            await action;
        }
        catch (Exception e)
        {
            Statics.Log($"ERROR on ButtonClickListener -> {e.Message}", true);
        }

        activity.RunOnUiThread(() => (activity as DownloaderActivity)?.Refresh());
    }

    private static void StopIdleServices(Context context)
    {
        // The downloader service stops when no entry downloads, the streamer when none streams;
        // entries with null Settings count for neither.
        if (!Statics.TorrentDownloaders.Any(x => x.Settings?.IsDownloadOrPlay == true))
            context.StopService(new Intent(context, typeof(DownloaderDaemonService)));
        if (!Statics.TorrentDownloaders.Any(x => x.Settings?.IsDownloadOrPlay == false))
            context.StopService(new Intent(context, typeof(StreamerDaemonService)));
    }
}
