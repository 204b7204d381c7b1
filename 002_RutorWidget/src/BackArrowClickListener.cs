using Android.App;
using Android.Views;

namespace RutorWidget
{
    /// <summary>
    /// The toolbar's back arrow: closes its activity.
    /// </summary>
    public class BackArrowClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly Activity _activity;

        public BackArrowClickListener(Activity activity)
        {
            _activity = activity;
        }

        public void OnClick(View? v)
        {
            _activity.Finish();
        }
    }
}
