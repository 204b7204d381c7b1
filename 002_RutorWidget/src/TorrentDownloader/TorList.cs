using System.Collections.Generic;
using RutorWidget.Ads;

namespace RutorWidget.TorrentDownloader;

public class TorList : List<TorrentDownloader>
{
    public event TorrentDownloaderAddHandler OnAdd;

    /// <summary>
    /// Hides List.Add so each addition raises OnAdd; adding through a List&lt;TorrentDownloader&gt;
    /// reference skips the event.
    /// </summary>
    public new void Add(TorrentDownloader item)
    {
        base.Add(item);
        OnAdd?.Invoke(); 
    }

    public new void Remove(TorrentDownloader item)
    {
        // The index comes from the shared Statics list, not this instance, so the two are assumed
        // to be the same object.
        var start = Statics.TorrentDownloaders.IndexOf(item);
        base.Remove(item);
        // A single leftover entry is removed too, so the list ends up empty.
        if (Statics.TorrentDownloaders.Count == 1)
        {
            Statics.TorrentDownloaders.RemoveAt(0);
        }

        // Removing the first entry also moves the new first entry through Reindex.
        if (start == 0)
        {
            Reindex();
        }
    }

    private void Reindex()
    {
        var temp = new List<TorrentDownloader>();
        Statics.TorrentDownloaders.ForEach(downloader => { temp.Add(downloader); });
        Statics.TorrentDownloaders.Clear();
        // Starts at 1, so the rebuilt list leaves out its first entry, the ad placeholder; while
        // more than one entry follows, it goes back behind the new first one, so none of them moves
        // into the ad slot.
        for (var i = 1; i < temp.Count; i++)
            Statics.TorrentDownloaders.Add(temp[i]);
        if (temp.Count > 2)
            Statics.TorrentDownloaders.Insert(1, temp[0]);
    }
}
