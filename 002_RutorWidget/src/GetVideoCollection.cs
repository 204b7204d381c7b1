using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;
using Android.Graphics;

namespace RutorWidget
{
    /// <summary>
    /// Reads the catalogue server's release lists: a JSON object of release id to a list of
    /// strings (name, page link, size, thumbnail file, picture link, torrent file, kinopoisk link).
    /// </summary>
    public class GetVideoCollection
    {
        /// <summary>
        /// Which screen a list adapter serves.
        /// </summary>
        public enum WhoAreYou
        {
            Download,
            RelatedAct
        }

        private static readonly HttpClient Client = new();

        private static byte[] Load(string uri, int timeout)
        {
            using var cancel = new System.Threading.CancellationTokenSource(timeout);
            return Client.GetByteArrayAsync(uri, cancel.Token).GetAwaiter().GetResult();
        }

        public string CheckMd5OfJson(string uri)
        {
            return Convert.ToHexString(MD5.HashData(Load(uri, 15000)));
        }

        /// <summary>
        /// Keeps every entry of the JSON, duplicate ids included. Without images each release
        /// shows Statics.Bitmap.
        /// </summary>
        public List<KeyValuePair<string, GetAllData.PageData>> GetData(string uri, bool withImages, int timeout)
        {
            var category = uri.TrimEnd('/').Split('/').Last();
            var result = new List<KeyValuePair<string, GetAllData.PageData>>();
            using var json = JsonDocument.Parse(Load(uri, timeout));
            foreach (var release in json.RootElement.EnumerateObject())
            {
                var item = release.Value.EnumerateArray().Select(x => x.GetString() ?? "").ToArray();
                string At(int i) => i < item.Length ? item[i] : "";
                var pageData = new GetAllData.PageData
                {
                    Name = At(0),
                    Href = At(1),
                    Size = At(2),
                    ImageName = At(3),
                    ImageLink = At(4),
                    TorrentFileName = At(5),
                    KinopoiskLink = At(6),
                    Category = category,
                    Bitmap = Statics.Bitmap
                };
                if (withImages)
                    pageData.Bitmap = GetImage(Statics.SettingsValues!.ContentUri + release.Name + "/" + pageData.ImageName);
                result.Add(new KeyValuePair<string, GetAllData.PageData>(release.Name, pageData));
            }

            return result;
        }

        /// <summary>
        /// Refills the given list in place, thumbnails included, dropping duplicate ids, with the ad
        /// row after the AdPlace[0]-th or AdPlace[1]-th release as the tabs place it.
        /// </summary>
        public Dictionary<string, GetAllData.PageData> GetData(string uri, Dictionary<string, GetAllData.PageData> collection)
        {
            try
            {
                var count = 0;
                foreach (var (key, pageData) in GetData(uri, true, 15000))
                {
                    if (!collection.TryAdd(key, pageData)) continue;
                    count++;
                    if (count == Statics.AdPlace![0] || count == Statics.AdPlace[1])
                        collection.TryAdd("Ad", new GetAllData.PageData());
                }
            }
            catch (Exception e)
            {
                Statics.Log("ERROR on GetVideoCollection - GetData -> " + e.Message, true);
            }

            return collection;
        }

        public Bitmap GetImage(string uri)
        {
            try
            {
                var bytes = Load(uri, 15000);
                return BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length) ?? Statics.Bitmap;
            }
            catch (Exception e)
            {
                Statics.Log("ERROR on GetVideoCollection - GetImage -> " + e.Message, true);
                return Statics.Bitmap;
            }
        }
    }
}
