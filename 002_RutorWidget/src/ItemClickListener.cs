/*
 * Handles taps on a release row. A tap on the picture opens the image link in ShowImageOnWebView.
 * Any other view opens a dialog with one button per enabled caption of
 * SettingsValues.VisibilityButtons, and a button dismisses the dialog and runs DoAction for its
 * caption. Network and file work runs through InBackground on a thread-pool task, and anything
 * that touches views goes back to the UI thread. One static HttpClient with a 30-second timeout
 * serves every listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace RutorWidget
{
    /// <summary>
    /// A tap on a release's picture opens it in ShowImageOnWebView; a tap on its name shows a
    /// dialog with one button per visible caption of SettingsValues.VisibilityButtons.
    /// </summary>
    public class ItemClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private static readonly HttpClient Client = new() { Timeout = TimeSpan.FromSeconds(30) };
        private readonly KeyValuePair<string, GetAllData.PageData> _item;
        private readonly Activity _activity;
        //Адрес сервера каталога (MainUri)
        private readonly string _uri;

        public ItemClickListener(KeyValuePair<string, GetAllData.PageData> item, Activity activity, string uri)
        {
            _item = item;
            _activity = activity;
            _uri = uri;
        }

        /// <summary>
        /// For a TorrentFileName of "x.torrent" this gives TorrentUri + "x.torrent".
        /// </summary>
        private string TorrentUri => Statics.SettingsValues.TorrentUri + _item.Value.TorrentFileName;

        public void OnClick(View v)
        {
            // The row binds the same listener to its picture and its name, so the view type alone
            // tells which was tapped.
            if (v is ImageView)
            {
                var intent = new Intent(_activity, typeof(ShowImageOnWebView));
                intent.PutExtra("ImageUri", _item.Value.ImageLink);
                _activity.StartActivity(intent);
                return;
            }

            var buttons = new LinearLayout(_activity) { Orientation = Orientation.Vertical };
            // The dialog is created before its buttons so each button's handler can dismiss it.
            var dialog = new AlertDialog.Builder(_activity).SetTitle(_item.Value.Name).SetView(buttons).Create();
            // Only captions whose value is true become buttons, in the dictionary's enumeration
            // order.
            foreach (var caption in Statics.SettingsValues.VisibilityButtons.Where(b => b.Value).Select(b => b.Key))
            {
                var button = new Button(_activity) { Text = caption };
                button.Click += (_, _) =>
                {
                    dialog.Dismiss();
                    DoAction(caption);
                };
                buttons.AddView(button);
            }
            dialog.Show();
        }

        private void DoAction(string caption)
        {
            // Captions are matched exactly; an enabled caption with no case here just closes the
            // dialog.
            switch (caption)
            {
                case "Поделиться / Share":
                    var send = new Intent(Intent.ActionSend);
                    send.SetType("text/plain");
                    send.PutExtra(Intent.ExtraText, _item.Value.Name + Environment.NewLine + _item.Value.Href);
                    _activity.StartActivity(send);
                    break;
                case "Связанные раздачи":
                    InBackground(caption, () =>
                    {
                        // For release id "12345" this requests MainUri + "related/12345"; the body
                        // is passed on unparsed.
                        string json = Client.GetStringAsync(_uri + "related/" + _item.Key).GetAwaiter().GetResult();
                        // The activity start is posted to the UI thread because this runs on a
                        // background task.
                        _activity.RunOnUiThread(() =>
                        {
                            var intent = new Intent(_activity, typeof(RelatedActivity));
                            intent.PutExtra("json", json);
                            intent.PutExtra("category", _item.Value.Category);
                            intent.PutExtra("kinopoisk", _item.Value.KinopoiskLink);
                            intent.PutExtra("parentId", _item.Key);
                            _activity.StartActivity(intent);
                        });
                    });
                    break;
                case "Послать на роутер":
                    // Serializes to
                    // {"method":"torrent-add","arguments":{"filename":"<TorrentUri>"}}; the
                    // request object is created and disposed off the UI thread.
                    string add = JsonSerializer.Serialize(new { method = "torrent-add", arguments = new { filename = TorrentUri } });
                    InBackground(caption, () => new PostRequest(add).Dispose());
                    break;
                case "Скачать":
                case "Воспроизвести / Play":
                    // The last argument is true only for "Скачать", so "Воспроизвести / Play"
                    // starts the torrent for playback.
                    TorrentDownloader.TorrentDownloader.StartNew(_activity, TorrentUri, caption == "Скачать");
                    break;
                case "Скачать torrent файл":
                    InBackground(caption, () =>
                    {
                        byte[] torrent = Client.GetByteArrayAsync(TorrentUri).GetAwaiter().GetResult();
                        // CreateDirectory does nothing when the folder exists; WriteAllBytes
                        // replaces a file of the same name.
                        Directory.CreateDirectory(Statics.SettingsValues.DownloadPath);
                        string path = Path.Combine(Statics.SettingsValues.DownloadPath, _item.Value.TorrentFileName);
                        File.WriteAllBytes(path, torrent);
                        // ShowToast posts through the application's synchronization context, so it
                        // can be called from this background task.
                        Statics.ShowToast(_activity, "Сохранено: " + path);
                    });
                    break;
                case "Скопировать magnet":
                    InBackground(caption, () =>
                    {
                        var torrent = MonoTorrent.Torrent.Load(Client.GetByteArrayAsync(TorrentUri).GetAwaiter().GetResult());
                        // For a torrent named "a b" the dn part becomes "a%20b"; the hash comes
                        // from the downloaded .torrent, not from the list entry.
                        string magnet = $"magnet:?xt=urn:btih:{torrent.InfoHash.ToHex()}&dn={Uri.EscapeDataString(torrent.Name)}";
                        _activity.RunOnUiThread(() =>
                        {
                            // Clipboard access runs on the UI thread, inside the posted callback.
                            var clipboard = (ClipboardManager)_activity.GetSystemService(Context.ClipboardService);
                            clipboard.PrimaryClip = ClipData.NewPlainText("magnet", magnet);
                            Statics.ShowToast(_activity, "Magnet скопирован");
                        });
                    });
                    break;
            }
        }

        //Сеть - не в UI потоке; ошибка пишется в лог и показывается тостом
        private void InBackground(string caption, Action action)
        {
            // Exceptions are caught inside the task, so a failed action shows a toast naming its
            // caption and is logged.
            Task.Run(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Statics.Log($"ERROR on ItemClickListener - {caption} -> {e.Message}", true);
                    Statics.ShowToast(_activity, "Ошибка: " + caption);
                }
            });
        }
    }
}
