namespace RutorWidget.Ads;

/// <summary>Raised by TorList.Add after an entry joins the downloads list.</summary>
public delegate void TorrentDownloaderAddHandler();
