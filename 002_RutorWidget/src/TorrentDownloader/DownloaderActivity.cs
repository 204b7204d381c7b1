/*
 * Lists Statics.TorrentDownloaders through DownloaderListAdapter and rebuilds the rows each second
 * and on every TorList.OnAdd. ButtonClickListener's Run also calls Refresh after each button
 * action. A player result is matched to its entry by request code, and its stop position is saved.
 */
using System;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;

namespace RutorWidget.TorrentDownloader;

/// <summary>
/// The downloads screen: Statics.TorrentDownloaders through DownloaderListAdapter, refreshed every
/// second and whenever an entry is added.
/// </summary>
[Activity(Label = "Загрузки", Theme = "@style/Theme.AppCompat.NoActionBar")]
public class DownloaderActivity : AppCompatActivity
{
    private DownloaderListAdapter? _adapter;
    private Timer? _timer;

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        SetContentView(Resource.Layout.DownloaderActivity);
        var recyclerView = FindViewById<RecyclerView>(Resource.Id.downloadsRecyclerView);
        _adapter = new DownloaderListAdapter(this);
        recyclerView!.SetLayoutManager(new LinearLayoutManager(this));
        recyclerView.SetAdapter(_adapter);
        // Unsubscribed in OnDestroy; the static list would otherwise keep a destroyed activity
        // reachable and keep calling it.
        Statics.TorrentDownloaders.OnAdd += Refresh;
        // The timer fires on a thread-pool thread, so each tick posts Refresh to the UI thread,
        // first after one second.
        _timer = new Timer(_ => RunOnUiThread(Refresh), null, 1000, 1000);
    }

    public void Refresh()
    {
        try
        {
            _adapter?.NotifyDataSetChanged();
        }
        catch (Exception e)
        {
            Statics.Log($"ERROR on DownloaderActivity - Refresh -> {e.Message}", true);
        }
    }

    /// <summary>The player returns where it stopped; the position is kept as "position#duration".</summary>
    protected override void OnActivityResult(int requestCode, Result resultCode, Intent? data)
    {
        base.OnActivityResult(requestCode, resultCode, data);
        // The first entry whose VlcRequestCode equals the returned code receives the position; no
        // match or no data leaves settings untouched.
        var item = Statics.TorrentDownloaders.FirstOrDefault(x => x.Settings?.VlcRequestCode == requestCode);
        if (item == null || data == null) return;
        // Extras 90000 and 5400000 are stored as "90000#5400000"; a missing extra becomes 0.
        item.Settings.VideoPosition = $"{data.GetLongExtra("extra_position", 0)}#{data.GetLongExtra("extra_duration", 0)}";
        item.Settings.SaveSettings();
    }

    protected override void OnDestroy()
    {
        Statics.TorrentDownloaders.OnAdd -= Refresh;
        _timer?.Dispose();
        base.OnDestroy();
    }
}
