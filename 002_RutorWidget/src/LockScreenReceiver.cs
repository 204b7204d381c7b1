using Android.Content;

namespace RutorWidget
{
    /// <summary>
    /// On unlock the current tab is loaded again; its MD5 check keeps an unchanged list.
    /// </summary>
    public class LockScreenReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context? context, Intent? intent)
        {
            if (intent?.Action != Intent.ActionUserPresent || Statics.Tabs is not { Count: > 0 }) return;
            Statics.Tabs[Act.CurrentTabPosition].GetData("");
        }
    }
}
