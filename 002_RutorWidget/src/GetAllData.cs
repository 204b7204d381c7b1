/*
 * Holds PageData, a struct, so each assignment or dictionary read yields a copy of the release's
 * fields.
 */
using Android.Graphics;

namespace RutorWidget
{
    public static class GetAllData
    {
        /// <summary>
        /// One release of a catalogue list.
        /// </summary>
        public struct PageData
        {
            /// <summary>
            /// Starts as the shared placeholder and is replaced by the downloaded thumbnail when
            /// loaded.
            /// </summary>
            public Bitmap Bitmap;
            public string Category;
            public string Href;
            public string ImageLink;
            public string TorrentFileName;
            public string ImageName;
            public string Name;
            public string KinopoiskLink;
            public string Size;
        }
    }
}
