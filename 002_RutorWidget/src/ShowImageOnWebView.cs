/*
 * Shows one image full screen in a zoomable WebView. OnCreate configures the view and starts
 * LoadImage on a background task. LoadImage fetches "ImageUri". If the reply is not an image, it
 * picks a host-specific parser by host name, which reads the real image src from the HTML and
 * fetches that. The bytes are written to temp.jpg under SdPath, and on the UI thread ChangeContent
 * computes an initial scale and loads the file URL. One cookie container is shared by every
 * request of a load and then cleared, and double taps toggle zoom through a nested gesture
 * listener.
 */
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using HtmlAgilityPack;
using Java.IO;
using Java.Lang;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;

namespace RutorWidget
{
    /// <summary>
    /// ConfigChanges.Orientation keeps the activity from being recreated on rotation, so the scale
    /// chosen at load time stays in place.
    /// </summary>
    [Activity(Label = "", MainLauncher = false, ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.User, Theme = "@style/Theme.AppCompat.NoActionBar")]
    public class ShowImageOnWebView : AppCompatActivity, View.IOnTouchListener
    {
        private WebView _webViewForImage;

        //Путь к файлу - картинке
        private readonly string _imagePath = System.IO.Path.Combine(Statics.SdPath, "temp.jpg");

        //Ссылка на велке
        private string _imageUri;

        //Индикатор
        private ProgressBar _pBar;

        //Кука для invalid activity
        private CookieContainer _cookie;
        //-----------------------------------------------

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The fullscreen flags are set before the content view is inflated.
            Window?.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
            base.OnCreate(savedInstanceState);
            // Create your application here
            SetContentView(Resource.Layout.show_image_on_webview);
            _webViewForImage = FindViewById<WebView>(Resource.Id.web_view_for_image);
            _pBar = FindViewById<ProgressBar>(Resource.Id.image_p_bar);

            if (_pBar != null) _pBar.Visibility = ViewStates.Visible;
            if (_webViewForImage != null)
            {
                _webViewForImage.SetBackgroundColor(Color.Black);
                _webViewForImage.Settings.SetSupportZoom(true);
                _webViewForImage.Settings.AllowFileAccessFromFileURLs = true;
                _webViewForImage.Settings.AllowFileAccess = true;
                _webViewForImage.Settings.BuiltInZoomControls = true;
                _webViewForImage.Settings.DisplayZoomControls = false;
                _webViewForImage.SetPadding(0, 0, 0, 0);
            }
            _imageUri = Intent?.GetStringExtra("ImageUri");
            // Network work runs off the UI thread; LoadImage blocks on HTTP calls and only returns to
            // the UI through RunOnUiThread.
            Task.Run(LoadImage);
        }
        //---------------------------------------------

        private byte[] GetImageFromImageban(byte[] htmlBytes)
        {
            // Decodes the page as UTF-8 and takes the src of the element with id "img_main". A
            // missing element throws, and the catch logs, shows a toast, finishes the activity and
            // returns null.
            try
            {
                string html = System.Text.Encoding.UTF8.GetString(htmlBytes);
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);
                string linkForImage = doc.GetElementbyId("img_main").Attributes["src"].Value;
                // isImg true leaves the HTML Accept types out, since the link points straight at
                // the image.
                return GetImageFromWeb(linkForImage, out _, true);
            }
            catch (System.Exception e)
            {
                Statics.Log("ERROR ShowImageOnWebView - GetImageFromImageban -> " + e.Message, true);
                Statics.ShowToast(this, "Неудалось загрузить изображение");
                Finish();
                return null;
            }
        }

        /// <summary>
        /// Looks for the element with id "imglink" and falls back to "imga". It then takes the src
        /// of the first img child of that element.
        /// </summary>
        private byte[] GetImageFromFastpic(byte[] htmlBytes)
        {
            try
            {
                string html = System.Text.Encoding.UTF8.GetString(htmlBytes);
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);
                HtmlNode tempNode = doc.GetElementbyId("imglink");
                if (tempNode == null)
                {
                    tempNode = doc.GetElementbyId("imga");
                }
                string linkForImage = tempNode.ChildNodes.FindFirst("img").Attributes["src"].Value;
                return GetImageFromWeb(linkForImage, out _, true);
            }
            catch (System.Exception e)
            {
                Statics.Log("ERROR ShowImageOnWebView - GetImageFromFastpic -> " + e.Message, true);
                Statics.ShowToast(this, "Неудалось загрузить изображение");
                Finish();
                return null;
            }
        }

        /// <summary>
        /// Takes the src of the element with id "main-image" and fetches it as an image.
        /// </summary>
        private byte[] GetImageFromPostimg(byte[] htmlBytes)
        {
            try
            {
                string html = System.Text.Encoding.UTF8.GetString(htmlBytes);
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);
                string linkForImage = doc.GetElementbyId("main-image").Attributes["src"].Value;
                return GetImageFromWeb(linkForImage, out _, true);
            }
            catch (System.Exception e)
            {
                Statics.Log("ERROR ShowImageOnWebView - GetImageFromPostimg -> " + e.Message, true);
                Statics.ShowToast(this, "Неудалось загрузить изображение");
                Finish();
                return null;
            }
        }

        /// <summary>
        /// Walks a fixed chain of nested elements: "content", class "right", class "view", align
        /// "center", class "prev", then a, then img. First throws when any step has no match, and
        /// the catch turns that into the same log, toast, finish and null path.
        /// </summary>
        private byte[] GetImageFromLostpix(byte[] htmlBytes)
        {
            try
            {
                string html = System.Text.Encoding.UTF8.GetString(htmlBytes);
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);
                //По идее имем две ссылки и первая по id="image", вторая просто img. Будем пробовать внутри ifa
                var node = doc.GetElementbyId("content").ChildNodes
                    .First(x => x.HasAttributes && x.Attributes["class"]?.Value == "right").ChildNodes
                    .First(x => x.HasAttributes && x.Attributes["class"]?.Value == "view").ChildNodes
                    .First(x => x.HasAttributes && x.Attributes["align"]?.Value == "center").ChildNodes
                    .First(x => x.HasAttributes && x.Attributes["class"] != null && x.Attributes["class"].Value == "prev")
                    .ChildNodes;
                string linkForImage = node.FindFirst("a").ChildNodes.FindFirst("img").Attributes["src"].Value;
                return GetImageFromWeb(linkForImage, out _, true);
            }
            catch (System.Exception e)
            {
                Statics.Log("ERROR ShowImageOnWebView - GetImageFromLostpix -> " + e.Message, true);
                Statics.ShowToast(this, "Неудалось загрузить изображение");
                Finish();
                return null;
            }
        }

        /// <summary>
        /// Runs on a worker thread. The first request goes out with isImg false so HTML types are
        /// accepted. A content type containing "image" means the bytes are the picture itself;
        /// otherwise they are a host page to parse.
        /// </summary>
        private void LoadImage()
        {
            try
            {
                //Метод чтобы получить чистый адрес до картинки на сайте
                byte[] bytesFromUri = GetImageFromWeb(_imageUri, out bool isItImage, false);
                //Определяем что это за сайт
                Android.Net.Uri site = Android.Net.Uri.Parse(_imageUri);
                byte[] imageBytes;
                if (!isItImage)
                {
                    if (site?.Host != null)
                    {
                        // Hosts are matched with Contains, so subdomains of a known host also
                        // match. An unknown host throws and ends in the catch below.
                        if (site.Host.Contains("imageban"))
                        {
                            imageBytes = GetImageFromImageban(bytesFromUri);

                        }
                        else if (site.Host.Contains("fastpic"))
                        {
                            imageBytes = GetImageFromFastpic(bytesFromUri);
                        }
                        else if (site.Host.Contains("postimg"))
                        {
                            imageBytes = GetImageFromPostimg(bytesFromUri);
                        }
                        else if (site.Host.Contains("lostpix"))
                        {
                            imageBytes = GetImageFromLostpix(bytesFromUri);
                        }
                        else
                        {
                            throw new System.Exception("Неизвестный файлобменник");
                        }
                    }
                    else
                    {
                        throw new System.Exception("Странная проблема -> " + _imageUri);
                    }
                }
                else
                {
                    imageBytes = bytesFromUri;
                }
                using FileStream fileStream = new FileStream(_imagePath, FileMode.Create, FileAccess.ReadWrite);
                fileStream.Write(imageBytes);
                fileStream.Close();
                // The cookie container is cleared on both success and failure, so the next load
                // starts with an empty cookie jar.
                _cookie = null;
                // View changes must run on the UI thread, so hiding the progress bar and loading
                // the file are posted there.
                RunOnUiThread(() =>
                {
                    if (_pBar != null) _pBar.Visibility = ViewStates.Gone;
                    ChangeContent();
                });
            }
            catch (System.Exception e)
            {
                Statics.Log("ERROR ShowImageOnWebView - LoadImage -> " + e.Message, true);
                _cookie = null;
                Finish();
            }
        }

        /// <summary>
        /// Builds a new handler and client on every call but hands them the shared _cookie. isImg
        /// false adds HTML and XML Accept types on top of the image types. The request times out
        /// after 30 seconds. A 301 that reaches this code is followed recursively to its Location.
        /// A 200 returns the body and sets isItImage from the content type. Any other status
        /// returns null with isItImage false, and exceptions log, show a toast and finish the
        /// activity.
        /// </summary>
        private byte[] GetImageFromWeb(string uri, out bool isItImage, bool isImg)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
                _cookie ??= new CookieContainer();
                var handler = new HttpClientHandler()
                {
                    CheckCertificateRevocationList = false,
                    UseCookies = true,
                    ClientCertificateOptions = ClientCertificateOption.Automatic,
                    AutomaticDecompression = DecompressionMethods.Deflate,
                    AllowAutoRedirect = true,
                    CookieContainer = _cookie,
                };
                using var client = new HttpClient(handler);
                if (!isImg)
                {
                    client.DefaultRequestHeaders.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("text/html"));
                    client.DefaultRequestHeaders.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/xhtml+xml"));
                    client.DefaultRequestHeaders.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/xml"));
                }
                client.DefaultRequestHeaders.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("image/avif"));
                client.DefaultRequestHeaders.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("image/webp"));
                client.DefaultRequestHeaders.AcceptLanguage.Add(StringWithQualityHeaderValue.Parse("ru-RU"));
                client.DefaultRequestHeaders.AcceptLanguage.Add(StringWithQualityHeaderValue.Parse("en-US"));
                client.DefaultRequestHeaders.AcceptLanguage.Add(StringWithQualityHeaderValue.Parse("en"));
                client.DefaultRequestHeaders.UserAgent.Add(ProductInfoHeaderValue.Parse("Gecko/20100101 "));
                client.DefaultRequestHeaders.UserAgent.Add(ProductInfoHeaderValue.Parse("Firefox/109.0"));
                client.Timeout = new TimeSpan(0, 0, 30);
                var response = client.GetAsync(uri).GetAwaiter().GetResult();
                if (response.StatusCode == HttpStatusCode.MovedPermanently)
                {
                    return GetImageFromWeb(response.Headers.Location.ToString(), out isItImage, false);
                }
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    isItImage = response.Content.Headers.ContentType.ToString().Contains("image");
                    return response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
                isItImage = false;
                return null;
            }
            catch (System.Exception e)
            {
                Statics.Log("ERROR on ShowImageOnWebView - GetImageFromWeb -> " + e.Message, true);
                Statics.ShowToast(this, "Неудалось загрузить изображение");
                Finish();
                isItImage = false;
                return null;
            }
        }

        /// <summary>
        /// Sets the initial scale, in percent, to 100 × screen size / image size. Landscape uses
        /// heights and portrait uses widths. For a portrait screen 1080 px wide, a 540 px image
        /// gives 1080/540 × 100 = 200, and a 2160 px image gives 100 / (2160/1080) = 50. If the
        /// bitmap cannot be decoded, no scale is set but the file still loads.
        /// </summary>
        private void ChangeContent()
        {
            try
            {
                //Получаем размер окна
                if (Resources.System?.DisplayMetrics != null)
                {
                    int widthPixels = Resources.System.DisplayMetrics.WidthPixels;
                    int heightPixels = Resources.System.DisplayMetrics.HeightPixels;
                    //Получаем размер картинки
                    var bitmapBytes = System.IO.File.ReadAllBytes(_imagePath);
                    var bitmap = BitmapFactory.DecodeByteArray(bitmapBytes, 0, bitmapBytes.Length);
                    if (bitmap != null)
                    {
                        float widthImage = bitmap.Width;
                        float heightImage = bitmap.Height;
                        float koof = 1;
                        // When the orientation is neither landscape nor portrait, koof stays at 1.
                        if (Resources?.Configuration?.Orientation == Android.Content.Res.Orientation.Landscape)
                        {
                            if (heightImage < heightPixels)
                            {
                                koof = heightPixels / heightImage;
                                koof = koof * 100;
                            }
                            else
                            {
                                koof = heightImage / heightPixels;
                                koof = 100 / koof;
                            }
                        }

                        if (Resources?.Configuration?.Orientation == Android.Content.Res.Orientation.Portrait)
                        {

                            if (widthImage < widthPixels)
                            {
                                koof = widthPixels / widthImage;
                                koof = koof * 100;
                            }
                            else
                            {
                                koof = widthImage / widthPixels;
                                koof = 100 / koof;
                            }

                        }
                        // Convert.ToInt32 rounds to the nearest integer, so 66.7 becomes 67.
                        _webViewForImage.SetInitialScale(Convert.ToInt32(koof));
                    }
                }

                _webViewForImage.LoadUrl(Android.Net.Uri.FromFile(new Java.IO.File(_imagePath))?.ToString() ??
                                         string.Empty);

                // The touch listener is attached only after the image is loaded, so the gesture
                // detector never works on an empty view.
                _webViewForImage.SetOnTouchListener(this);
            }
            catch (System.Exception e)
            {
                Statics.Log("ERROR on ShowImageOnWebView - ChangeContent -> " + e.Message, true);
                Statics.ShowToast(this, "Неудалось загрузить изображение");
                Finish();
            }
        }

        private GestureDetector _gs;

        /// <summary>
        /// Creates the gesture detector on first touch. It always returns false, so the WebView
        /// still handles its own panning and pinch zoom, and the detector's result is ignored.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (_gs == null)
            {
                var myGestureDetector = new MyGestureDetector(_webViewForImage);
                _gs = new GestureDetector(this, myGestureDetector);
            }
            _gs.OnTouchEvent(e);
            return false;
        }

        //Класс обработки двойного нажатия
        private class MyGestureDetector : Java.Lang.Object, GestureDetector.IOnGestureListener, GestureDetector.IOnDoubleTapListener
        {
            /// <summary>
            /// Local Data
            /// </summary>
            private readonly WebView _webViewForImage;
            /// <summary>
            /// True after a double tap has zoomed fully out, which makes the next double tap zoom
            /// back in.
            /// </summary>
            private bool _scaled;
            //  ---------------------------

            public MyGestureDetector(WebView webViewForImage)
            {
                _webViewForImage = webViewForImage;
            }

            /// <summary>
            /// The first double tap zooms out until ZoomOut reports it can go no further. The next
            /// one zooms in five steps. The two alternate from then on.
            /// </summary>
            public bool OnDoubleTap(MotionEvent e)
            {
                if (_scaled)
                {
                    _webViewForImage.ZoomIn();
                    _webViewForImage.ZoomIn();
                    _webViewForImage.ZoomIn();
                    _webViewForImage.ZoomIn();
                    _webViewForImage.ZoomIn();
                    _scaled = false;
                }
                else
                {
                    while (_webViewForImage.ZoomOut()) { }
                    _scaled = true;
                }

                return false;
            }

            /// <summary>
            /// These return values never reach the WebView, because OnTouch discards the detector's
            /// result.
            /// </summary>
            public bool OnDoubleTapEvent(MotionEvent e)
            {
                return true;
            }

            public bool OnSingleTapConfirmed(MotionEvent e)
            {
                return true;
            }

            public bool OnDown(MotionEvent e)
            {
                return true;
            }

            public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                return true;
            }

            public void OnLongPress(MotionEvent e)
            {

            }

            public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
            {
                return true;
            }

            public void OnShowPress(MotionEvent e)
            {

            }

            public bool OnSingleTapUp(MotionEvent e)
            {
                return true;
            }
        }
        //------------------------------------------
    }
}
