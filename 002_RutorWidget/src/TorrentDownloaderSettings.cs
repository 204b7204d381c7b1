/*
 * Holds the per-torrent download and playback settings and stores them as "tor.set" in the cache
 * directory through DataContractSerializer. Both constructors save the settings at once.
 * LoadSettings reads them back from a folder under SdPath. Because the type is [Serializable],
 * every field takes part in serialization.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using RutorWidget.TorrentDownloader;

namespace RutorWidget
{
       
        [Serializable]
        public class TorrentDownloaderSettings
        {
            public int IndexOfFileToPlay;
            public int[] IndexesOfFilesToDownload;
            public bool IsDownloadOrPlay;
            public string CashDirectory;
            public string Id;
            public string VideoPosition;
            public int VlcRequestCode;

            //Для установки video на паузу
            public TorrentDownloaderSettings(bool isDownloadOrPlay, int vlcRequestCode, string cashDirectory, string id)
            {
                // Uses the given request code instead of drawing a new one.
                IsDownloadOrPlay = isDownloadOrPlay;
                VlcRequestCode = vlcRequestCode;
                CashDirectory = cashDirectory;
                // A new record starts at position "0#0".
                VideoPosition = "0#0";
                Id = id;
                SaveSettings();
            }

            //Создание новой записи
            public TorrentDownloaderSettings(bool isDownloadOrPlay, string cashDirectory, string id)
            {
                IsDownloadOrPlay = isDownloadOrPlay;
                // Next(800) returns 0 to 799, so the code lies between 201 and 1000. The loop
                // draws again while any existing downloader has that MessageId.
                VlcRequestCode = 1000-new Random().Next(800);
                while (Statics.TorrentDownloaders.Any(x => x.MessageId == VlcRequestCode))
                {
                    VlcRequestCode = 1000 - new Random().Next(800);
                }
                CashDirectory = cashDirectory;
                VideoPosition = "0#0";
                Id = id;
                SaveSettings();
            }

            //Загрузка буфера
            public void SaveSettings()
            {
                // Writes to CashDirectory/tor.set and replaces any earlier file. Errors are only
                // logged, so callers cannot tell whether the save failed.
                try
                {
                    using FileStream fs = new FileStream(Path.Combine(CashDirectory, "tor.set"), FileMode.Create,
                        FileAccess.ReadWrite);
                    DataContractSerializer serializer = new DataContractSerializer(typeof(TorrentDownloaderSettings));
                    serializer.WriteObject(fs, this);
                    fs.Close();
                }
                catch (Exception e)
                {
                    Statics.Log($"ERROR on TorrentDownloaderSettings - SaveSettings() -> {e}", true);
                }
            }

            //Выгрузка буфера
            public static TorrentDownloaderSettings LoadSettings(string downloaderFolderName)
            {
                // Returns null when the file is missing or cannot be read. The deserializer does
                // not run either constructor, so loading never saves or draws a new request code.
                try
                {
                    string downloaderFullPath = Path.Combine(Statics.SdPath, downloaderFolderName);
                    TorrentDownloaderSettings res = null;
                    string settingsFile = Path.Combine(downloaderFullPath, "tor.set");
                    if (File.Exists(settingsFile))
                    {
                        using FileStream fs = new FileStream(settingsFile, FileMode.Open, FileAccess.Read);
                        DataContractSerializer serializer = new DataContractSerializer(typeof(TorrentDownloaderSettings));
                        res = (TorrentDownloaderSettings) serializer.ReadObject(fs);
                        fs.Close();
                    }
                    return res;
                }
                catch (Exception e)
                {
                    Statics.Log("ERROR on TorrentDownloaderSettings - LoadSettings() -> " + e.Message, true);
                    return null;
                }
            }
        }
    
}
