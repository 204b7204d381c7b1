/*
 * Defines an Android activity, kept out of the launcher and themed without an action bar, whose
 * creation sets no content view.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Content.Res;

namespace RutorWidget.VLCPlayer
{
    [Activity(Label = "Rutor Widget", MainLauncher = false, Theme = "@style/Theme.AppCompat.NoActionBar")]
    internal class VLCActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Android throws SuperNotCalledException if an OnCreate override skips this base call.
            base.OnCreate(savedInstanceState);
        }
    }
}
