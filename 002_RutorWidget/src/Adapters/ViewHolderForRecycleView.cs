/*
 * Caches the views of one list row so binding does not search the layout again. The same holder
 * serves releases, downloads and ads. Lookups the row's layout cannot satisfy leave their fields
 * null, and callers must check for null before use.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace RutorWidget.Adapters
{
    /// <summary>
    /// One row of a list: a release, a download or an ad. Views the row's layout lacks stay null.
    /// </summary>
    public class ViewHolderForRecycleView : RecyclerView.ViewHolder
    {
        /// <summary>
        /// The whole row view; the Yandex ad populator fills it directly.
        /// </summary>
        public View RelLay;
        public TextView Name;
        public ImageView Image;
        public Button ButtonPlay;
        public Button ButtonStop;
        public Button ButtonDelete;
        public Button ButtonShareTv;
        public TextView DownloadOrPlayText;
        public TextView TextShareTv;
        public ImageView ViewImage;
        public TextView Status;
        public TextView TorrentName;
        public TextView UpSpeed;
        public TextView DwnSpeed;
        public TextView DwnBytes;
        public TextView Percent;
        public ProgressBar PBar;

        /// <summary>
        /// buttonsLayId names a container inside the row that holds the action buttons; textShareId
        /// names the share label, looked up on the whole row.
        /// </summary>
        public ViewHolderForRecycleView(View itemView, int buttonsLayId = 0, int textShareId = 0) : base(itemView)
        {
            RelLay = itemView;
            Name = itemView.FindViewById<TextView>(Resource.Id.textView);
            Image = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            // Searching the buttons inside their container keeps them apart from same-id views
            // elsewhere in the row; when it is not found, the ?. leaves all four buttons null.
            var buttonsLay = itemView.FindViewById(buttonsLayId);
            ButtonPlay = buttonsLay?.FindViewById<Button>(Resource.Id.buttonPlay);
            ButtonStop = buttonsLay?.FindViewById<Button>(Resource.Id.buttonStop);
            ButtonDelete = buttonsLay?.FindViewById<Button>(Resource.Id.buttonDelete);
            ButtonShareTv = buttonsLay?.FindViewById<Button>(Resource.Id.buttonShareTv);
            TextShareTv = itemView.FindViewById<TextView>(textShareId);
            DownloadOrPlayText = itemView.FindViewById<TextView>(Resource.Id.downloadOrPlayText);
            ViewImage = itemView.FindViewById<ImageView>(Resource.Id.viewImage);
            Status = itemView.FindViewById<TextView>(Resource.Id.status);
            TorrentName = itemView.FindViewById<TextView>(Resource.Id.torrentName);
            UpSpeed = itemView.FindViewById<TextView>(Resource.Id.upSpeed);
            DwnSpeed = itemView.FindViewById<TextView>(Resource.Id.dwnSpeed);
            DwnBytes = itemView.FindViewById<TextView>(Resource.Id.dwnBytes);
            Percent = itemView.FindViewById<TextView>(Resource.Id.percent);
            PBar = itemView.FindViewById<ProgressBar>(Resource.Id.pBar);
        }
    }
}
