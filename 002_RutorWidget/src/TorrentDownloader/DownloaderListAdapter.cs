/*
 * Binds the shared Statics.TorrentDownloaders list to a RecyclerView, with two positions taken
 * from Statics.AdPlace given over to native ads. GetItemViewType returns the position itself for
 * those rows, and OnCreateViewHolder compares the view type with the same positions to inflate an
 * empty ad layout instead of downloadItem. The ad layout and the share-text id depend on whether
 * Yandex native ads are loaded. OnBindViewHolder fills ad rows from Yandex or AdMob and sends
 * every other row to PopulateItem, which links the holder's views to the downloader and lets
 * GetDownloadView or GetStreamView set the buttons from the torrent manager's state and progress.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using JetBrains.Annotations;
using RutorWidget.Ads;
using RutorWidget.Adapters;
using Com.Yandex.Mobile.Ads.Nativeads;
using Xamarin.Essentials;

namespace RutorWidget.TorrentDownloader;

public class DownloaderListAdapter : RecyclerView.Adapter
{
    private readonly Activity _context;
    /// <summary>
    /// Zero-based list positions whose rows show an ad instead of a downloader.
    /// </summary>
    private readonly int[] _adItem;

    public DownloaderListAdapter(Activity context)
    {
        _context = context;
        // Each AdPlace entry is reduced by one, so AdPlace values 3 and 10 put ads at positions 2
        // and 9.
        _adItem = new[] { Statics.AdPlace[0] - 1, Statics.AdPlace[1] - 1 };
    }

    public override long GetItemId(int position) => position;

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        // The entry is read for ad rows too, although those rows use only the holder.
        var item = Statics.TorrentDownloaders[position];
        if (position == _adItem[0] || position == _adItem[1])
        {
            // Yandex fills the ad row whenever its native ad list is non-empty, and AdMob fills it
            // otherwise. OnCreateViewHolder makes the same test to pick the layout, so the two
            // must stay in step.
            if (Statics.YandexNativeAds is not null && Statics.YandexNativeAds.Count > 0)
            {
                YandexAdsFetcher.PopulateYandexAdView(_context, ((ViewHolderForRecycleView)holder).RelLay, false);
                return;
            }

	        AdMobFetcher.PopulateAdView(_context, (ViewHolderForRecycleView)holder, true);
            return;
        }

        PopulateItem(item, (ViewHolderForRecycleView)holder);
    }

    public override int GetItemViewType(int position)
    {
        // An ad row reports its own position as its view type, and that is the value
        // OnCreateViewHolder compares with _adItem. Other rows use the base type.
        return position == _adItem[0] || position == _adItem[1] ? position : base.GetItemViewType(position);
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var inflater = _context.LayoutInflater;
        // With Yandex ads loaded, ad rows inflate EmptyItemAd and the holder uses text_share_rv.
        // Otherwise ad rows inflate EmptyItem with text_share. Downloader rows inflate
        // downloadItem in both cases.
        if (Statics.YandexNativeAds is not null && Statics.YandexNativeAds.Count > 0)
        {
            return new ViewHolderForRecycleView((viewType == _adItem[0] || viewType == _adItem[1]) ? inflater.Inflate(Resource.Layout.EmptyItemAd, parent, false)! : inflater.Inflate(Resource.Layout.downloadItem, parent, false)!, Resource.Id.ButtonsLay, Resource.Id.text_share_rv);
        }

        return new ViewHolderForRecycleView((viewType == _adItem[0] || viewType == _adItem[1]) ? inflater.Inflate(Resource.Layout.EmptyItem, parent, false)! : inflater.Inflate(Resource.Layout.downloadItem, parent, false)!, Resource.Id.ButtonsLay, Resource.Id.text_share);
    }

    /// <summary>
    /// The count comes straight from the shared static list, so changes to that list appear only
    /// after the adapter is notified.
    /// </summary>
    public override int ItemCount => Statics.TorrentDownloaders.Count;

    private void PopulateItem(TorrentDownloader item, ViewHolderForRecycleView holder)
    {
        // The ad placeholder entry keeps its row empty and unbound.
        if (item.MessageId == TorrentDownloader.AdPlaceholderId) return;
        // Each bind overwrites the downloader's view references with this holder's views.
        item.ButtonPlay = holder.ButtonPlay;
        item.ButtonDelete = holder.ButtonDelete;
        item.ButtonStop = holder.ButtonStop;
        item.ButtonShareTv = holder.ButtonShareTv;
        item.DownloadOrPlayText = holder.DownloadOrPlayText;
        item.TextShareTv = holder.TextShareTv;
        // One listener, built around this item, serves all four buttons.
        var onClickListener = new ButtonClickListener(item);
        if (holder.ButtonPlay != null)
        {
            // Each bind drops the holder's earlier FocusChange subscription before adding it again.
            holder.ButtonPlay.FocusChange -= ButtonPlay_FocusChange;
            holder.ButtonPlay.FocusChange += ButtonPlay_FocusChange;
            holder.ButtonPlay.SetOnClickListener(onClickListener);
        }

        if (holder.ButtonShareTv != null)
        {
            holder.ButtonShareTv.FocusChange -= ButtonPlay_FocusChange;
            holder.ButtonShareTv.FocusChange += ButtonPlay_FocusChange;
            holder.ButtonShareTv.SetOnClickListener(onClickListener);
        }

        if (holder.ButtonStop != null)
        {
            holder.ButtonStop.SetOnClickListener(onClickListener);
            holder.ButtonStop.FocusChange -= ButtonPlay_FocusChange;
            holder.ButtonStop.FocusChange += ButtonPlay_FocusChange;
        }

        if (holder.ButtonDelete != null)
        {
            holder.ButtonDelete.SetOnClickListener(onClickListener);
            holder.ButtonDelete.FocusChange -= ButtonPlay_FocusChange;
            holder.ButtonDelete.FocusChange += ButtonPlay_FocusChange;
        }

        // The item's bitmap is wrapped against the system resources and set as the thumbnail
        // background.
        holder.ViewImage.Background = new BitmapDrawable(Resources.System, item.Image);
        if (item.DownloadOrPlayText is not null)
        {
            holder.DownloadOrPlayText.Text = item.Settings.IsDownloadOrPlay ? " DOWNLOAD " : " STREAM ";
        }

        var isRightUri = item.CheckForRightUri();
        // The share text shows only when the item's URI passes CheckForRightUri, the item is not
        // buffering and Wi-Fi is among the current connection profiles.
        holder.TextShareTv.Visibility = isRightUri && !item.IsBuffering &&
                                        Connectivity.ConnectionProfiles.Contains(ConnectionProfile.WiFi)
            ? ViewStates.Visible
            : ViewStates.Gone;

        // Without a manager, the row keeps only the image and share text set above, and every
        // state, name and speed field keeps whatever the holder last showed.
        if (item.Manager is null) return;
        var title = "";
        // Download mode titles the row with the torrent name and stream mode with the chosen
        // file's name. Both paths also set the button states.
        if (item.Settings.IsDownloadOrPlay)
        {
            GetDownloadView(item, ref holder, isRightUri, ref title);
        }
        else
        {
            GetStreamView(item, ref holder, isRightUri, ref title);
        }

        // This runs after the mode-specific setup, so while a torrent is downloading it overrides
        // whatever Stop label those methods set.
        if (item.Manager!.State == MonoTorrent.Client.TorrentState.Downloading)
        {
            item.EnableButtons();
            if (holder.ButtonStop != null) holder.ButtonStop.Text = "Stop";
        }

        if (holder.Status != null)
        {
            holder.Status.Text = $"{item.Manager.State}";
        }

        if (holder.TorrentName != null)
        {
            // In the Error state the exception message replaces the name. Otherwise dots and
            // underscores become spaces, so "My.Film_2020.mkv" shows as "My Film 2020 mkv".
            holder.TorrentName.Text = item.Manager.State == MonoTorrent.Client.TorrentState.Error
                ? item.Manager.Error?.Exception.Message ?? ""
                : title.Replace(".", " ", StringComparison.CurrentCulture).Replace("_", " ") ?? "";
        }

        if (holder.UpSpeed != null)
            holder.UpSpeed.Text = "Up: " + FormatFileSize(item.Manager.Monitor.UploadSpeed) + "/s";
        if (holder.DwnSpeed != null)
            holder.DwnSpeed.Text = "Down: " + FormatFileSize(item.Manager.Monitor.DownloadSpeed) + "/s";

        if (holder.DwnBytes != null)
            holder.DwnBytes.Text = FormatFileSize(item.Manager.Monitor.DataBytesDownloaded) ?? "";

        if (holder.Percent != null)
            holder.Percent.Text = $"{Math.Round(item.Manager!.Progress, 2)}%";

        if (holder.PBar != null)
            holder.PBar!.Progress = (int)item.Manager!.Progress;
    }

    /// <summary>
    /// All four buttons share this handler: a focused button dims to half alpha and returns to full
    /// alpha when it loses focus, and the change is posted to the UI thread.
    /// </summary>
    private void ButtonPlay_FocusChange(object sender, View.FocusChangeEventArgs e)
    {
        _context.RunOnUiThread(() =>
        {
            if (sender is View view) view.Alpha = e.HasFocus ? 0.5f : 1.0f;
        });
    }

    /// <summary>
    /// Picks the largest power-of-1024 unit not above the value, with exp the whole part of the
    /// base-1024 logarithm. For 1536 bytes exp is 1, giving "1.50 KB", and for 5242880 bytes exp is
    /// 2, giving "5.00 MB". Values under 1024 return early as bytes, so the unit string is only
    /// indexed from exp 1 upward.
    /// </summary>
    private static string FormatFileSize(long bytes)
    {
        if (bytes < 1024) return $"{bytes} B";
        var exp = (int)(Math.Log(bytes) / Math.Log(1024));
        return $"{bytes / Math.Pow(1024, exp):F2} {"KMGTPE"[exp - 1]}B";
    }

    /// <summary>
    /// Sets Play, Stop and share for a download-mode row. When the holder has no Play button, only
    /// the title is set. The checks run in order, so a later state check overrides an earlier one.
    /// </summary>
    private void GetDownloadView(TorrentDownloader item, ref ViewHolderForRecycleView holder, bool isRightUri,
        [NotNull] ref string title)
    {
        if (item.Manager.Torrent != null) title = item.Manager.Torrent.Name;
        if (holder.ButtonPlay != null)
        {
            // Play starts disabled and share hidden, and both come back only when PartialProgress
            // equals exactly 100.
            holder.ButtonPlay.Enabled = false;
            if (holder.ButtonShareTv != null) holder.ButtonShareTv.Visibility = ViewStates.Gone;
            if (item.Manager.PartialProgress.Equals(100))
            {
                if (holder.ButtonStop != null) holder.ButtonStop.Enabled = false;
                holder.ButtonPlay.Enabled = true;
                if (holder.ButtonShareTv != null) holder.ButtonShareTv.Visibility = ViewStates.Visible;
            }

            // When a stream URI is set and valid, the share button stays hidden even for a
            // finished download.
            if (item.UriStream != null && isRightUri && holder.ButtonShareTv != null)
            {
                holder.ButtonShareTv.Visibility = ViewStates.Gone;
            }

            if (item.Manager.State == MonoTorrent.Client.TorrentState.Stopping && holder.ButtonStop != null)
            {
                holder.ButtonStop.Text = "Start";
                holder.ButtonPlay.Enabled = false;
                holder.ButtonStop.Enabled = false;
            }

            if (item.Manager.State == MonoTorrent.Client.TorrentState.Stopped)
            {
                holder.ButtonPlay.Text = "Play";
                if (holder.ButtonStop != null)
                {
                    holder.ButtonStop.Text = "Start";
                    // A stopped row picks its buttons from the two progress values. If the
                    // selection is done but the torrent is not, both buttons are enabled. If both
                    // are done, only Play is enabled. If neither is done, only Stop is enabled.
                    // Partial below 100 with Progress at 100 matches no branch and keeps the
                    // earlier states.
                    if (item.Manager.PartialProgress.Equals(100) && !item.Manager.Progress.Equals(100))
                    {
                        holder.ButtonStop.Enabled = true;
                        holder.ButtonPlay.Enabled = true;
                    }
                    else if (item.Manager.PartialProgress.Equals(100) && item.Manager.Progress.Equals(100))
                    {
                        holder.ButtonPlay.Enabled = true;
                        holder.ButtonStop.Enabled = false;
                    }
                    else if (!item.Manager.PartialProgress.Equals(100) && !item.Manager.Progress.Equals(100))
                    {
                        holder.ButtonPlay.Enabled = false;
                        holder.ButtonStop.Enabled = true;
                    }

                    // A valid stream URI turns Stop into the TV-stop action and enables it,
                    // whatever the progress branch chose.
                    if (item.UriStream != null && isRightUri)
                    {
                        holder.ButtonStop.Enabled = true;
                        holder.ButtonStop.Text = "Stop Tv";
                    }
                }
            }

            if (item.Manager.State == MonoTorrent.Client.TorrentState.Seeding && holder.ButtonStop != null)
            {
                holder.ButtonStop.Text = "Stop";
                holder.ButtonStop.Enabled = true;
            }
        }
    }

    /// <summary>
    /// Sets the buttons for a stream-mode row. Each check can override the ones before it, so the
    /// final Stopping check disables both buttons whatever was chosen earlier.
    /// </summary>
    private void GetStreamView(TorrentDownloader item, ref ViewHolderForRecycleView holder, bool isRightUri,
        [NotNull] ref string title)
    {
        // The caller passes an empty string, so a null title throws here before anything is set.
        if (title == null) throw new ArgumentNullException(nameof(title));
        // The title is the last path segment of the file at IndexOfFileToPlay, so "Season
        // 1/ep01.mkv" becomes "ep01.mkv".
        title = item.Torrent.Files[item.Settings.IndexOfFileToPlay].Path.Split('/').Last();
        if (item.Manager.State == MonoTorrent.Client.TorrentState.Hashing)
        {
            if (holder.ButtonPlay != null) holder.ButtonPlay.Enabled = false;
            if (holder.ButtonStop != null)
            {
                holder.ButtonStop.Text = "Stop";
                holder.ButtonStop.Enabled = true;
            }
        }

        // Play is enabled only once a stream URI exists. Until then it reads "Buffering" or "Play"
        // according to IsBuffering.
        if (item.UriStream == null)
        {
            if (holder.ButtonPlay != null)
            {
                holder.ButtonPlay.Enabled = false;
                holder.ButtonPlay.Text = item.IsBuffering ? "Buffering" : "Play";
            }
        }
        else
        {
            if (holder.ButtonPlay != null)
            {
                holder.ButtonPlay.Text = "Play";
                holder.ButtonPlay.Enabled = true;
            }
        }

        if (item.Manager.State == MonoTorrent.Client.TorrentState.Downloading)
        {
            if (holder.ButtonStop != null)
            {
                holder.ButtonStop.Text = "Stop";
                holder.ButtonStop.Enabled = true;
            }

            // While the torrent is downloading, the buffering flag decides Play even when a URI
            // was set above.
            if (!item.IsBuffering)
            {
                if (holder.ButtonPlay != null)
                {
                    holder.ButtonPlay.Enabled = true;
                    holder.ButtonPlay.Text = "Play";
                }
            }
            else
            {
                if (holder.ButtonPlay != null)
                {
                    holder.ButtonPlay.Enabled = false;
                    holder.ButtonPlay.Text = "Buffering";
                }
            }
        }

        if (item.Manager.State == MonoTorrent.Client.TorrentState.Stopped)
        {
            if (holder.ButtonPlay != null)
                holder.ButtonPlay.Text = "Play";
            if (holder.ButtonStop != null)
                holder.ButtonStop.Text = "Сменить файл";
            if (holder.ButtonShareTv != null)
                holder.ButtonShareTv.Visibility = ViewStates.Visible;
        }

        if (item.Manager.State == MonoTorrent.Client.TorrentState.Seeding)
        {
            if (holder.ButtonPlay != null)
                holder.ButtonPlay.Text = "Play";
            if (holder.ButtonStop != null)
                holder.ButtonStop.Text = "Stop";
        }

        // A finished selection outside seeding enables both buttons and gives Stop the same label
        // as the Stopped case.
        if (item.Manager.PartialProgress.Equals(100) && item.Manager.State != MonoTorrent.Client.TorrentState.Seeding)
        {
            if (holder.ButtonPlay != null)
                holder.ButtonPlay.Enabled = true;
            if (holder.ButtonStop != null)
            {
                holder.ButtonStop.Enabled = true;
                holder.ButtonStop.Text = "Сменить файл";
            }
        }

        if (item.Manager.State == MonoTorrent.Client.TorrentState.Stopping)
        {
            if (holder.ButtonPlay != null)
                holder.ButtonPlay.Enabled = false;
            if (holder.ButtonStop != null)
                holder.ButtonStop.Enabled = false;
        }
    }
}
