/*
 * Holds the widget's user settings: server-based endpoint addresses, the player package, login
 * details, the download path and on/off maps for categories and action buttons. The constructor
 * fills in defaults, then builds the addresses from ServerIp through SetUrls. The address fields
 * are only rebuilt when SetUrls is called, so it must run again after ServerIp changes.
 * SaveSettings writes the whole object to "settings.set" under Statics.SdPath with
 * DataContractSerializer, and LoadSettings reads it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace RutorWidget
{
    /// <summary>
    /// Marked Serializable so DataContractSerializer persists these fields, which means any field
    /// added here becomes part of the stored file.
    /// </summary>
    [Serializable]
    public class SettingsValues
    {
        public string TorrentUri;
        public string MainUri;
        public string SearchUri;
        public string NewSearchUri;
        public string ContentUri;
        public string TopsUri;
        public string CategoriesUri;
        public string PlayerPackage;
        public string Login;
        public string Password;
        public string RouterAddress;
        /// <summary>
        /// Keyed by the button caption text, so an entry only matches a button whose caption is the
        /// same string.
        /// </summary>
        public Dictionary<string, bool> VisibilityButtons;
        public string DownloadPath;
        public Dictionary<string, bool> TopCategories;
        public Dictionary<string, bool> MainCategories;
        public string ServerIp;

        public SettingsValues()
        {
            DownloadPath = Settings.DefaultSavePath;
            // The default server is the first entry of Statics.ServerIps, and it must be set
            // before SetUrls because SetUrls reads ServerIp.
            ServerIp = Statics.ServerIps[0];
            PlayerPackage = "org.videolan.vlc";
            SetUrls();
            // Every category starts enabled; TopCategories below uses "top24" where this map has
            // "torrents".
            MainCategories = new Dictionary<string, bool>()
            {
                {"torrents", true},
                {"kino", true},
                {"nashe_kino", true},
                {"seriali", true},
                {"nashi_seriali", true},
                {"multiki", true},
                {"anime", true},
                {"jumor", true},
                {"nauchno_popularnoe", true},
                {"tv", true},
                {"inostrannoe", true},
                {"games", true},
                {"soft", true},
                {"sport", true},
                {"knigi", true},
                {"audio", true},
                {"byt", true}
            };
            
            TopCategories = new Dictionary<string, bool>
            {
                {"top24", true},
                {"kino", true},
                {"nashe_kino", true},
                {"seriali", true},
                {"nashi_seriali", true},
                {"multiki", true},
                {"anime", true},
                {"jumor", true},
                {"nauchno_popularnoe", true},
                {"tv", true},
                {"inostrannoe", true},
                {"games", true},
                {"soft", true},
                {"sport", true},
                {"knigi", true},
                {"audio", true},
                {"byt", true}
            };
            VisibilityButtons = new Dictionary<string, bool>
            {
                {"Поделиться / Share", true},
                {"Связанные раздачи", true},
                {"Послать на роутер", true},
                {"Скачать", true},
                {"Воспроизвести / Play", true},
                {"Скачать torrent файл", true},
                {"Скопировать magnet", true}
            };
        }

        public void SetUrls()
        {
            TorrentUri = "http://" + ServerIp + "/torrents/";
            MainUri = "http://" + ServerIp + "/";
            SearchUri = "http://" + ServerIp + "/search/";
            // The port depends on which server is chosen: the first entry of Statics.ServerIps
            // gets port 46665, and any other server gets 8085.
            NewSearchUri = ServerIp == Statics.ServerIps[0] ? "http://" + ServerIp + ":46665/" : "http://" + ServerIp + ":8085/";
            TopsUri = "http://" + ServerIp + "/tops/";
            CategoriesUri = "http://" + ServerIp + "/categories/";
            ContentUri = "http://" + ServerIp + "/content/";
        }

        /// <summary>
        /// Stored as one value in "settings.set" of the app's storage, as TorrentDownloaderSettings
        /// stores a download.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                // FileMode.Create truncates an existing file, so a shorter new object leaves no
                // stale bytes behind; the stream is closed when the try block ends.
                using var fs = new FileStream(Path.Combine(Statics.SdPath, "settings.set"), FileMode.Create, FileAccess.ReadWrite);
                new DataContractSerializer(typeof(SettingsValues)).WriteObject(fs, this);
            }
            catch (Exception e)
            {
                // The error is logged with the full exception and then swallowed, so the caller
                // cannot tell that the save failed.
                Statics.Log($"ERROR on SettingsValues - SaveSettings() -> {e}", true);
            }
        }

        /// <summary>
        /// Null when nothing is stored or the stored value cannot be read.
        /// </summary>
        public static SettingsValues LoadSettings()
        {
            try
            {
                string settingsFile = Path.Combine(Statics.SdPath, "settings.set");
                // A missing file returns null without logging, while a read or cast failure
                // returns null after logging.
                if (!File.Exists(settingsFile)) return null;
                using var fs = new FileStream(settingsFile, FileMode.Open, FileAccess.Read);
                // ReadObject does not run the constructor, so the returned values come only from
                // the stored data, not from the defaults above.
                return (SettingsValues)new DataContractSerializer(typeof(SettingsValues)).ReadObject(fs);
            }
            catch (Exception e)
            {
                Statics.Log("ERROR on SettingsValues - LoadSettings() -> " + e.Message, true);
                return null;
            }
        }
    }
}
