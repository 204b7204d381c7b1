/*
 * Keeps a foreground service alive to hold a "Downloading..." notification, and reports whether it
 * is alive through Statics.DownloaderDaemonServiceIsRunning. OnCreate makes sure the shared
 * Statics.NotificationManager is set and registers a silent notification channel. It then builds a
 * notification whose tap opens TorrentDownloader.DownloaderActivity and promotes the service to
 * the foreground. OnDestroy clears the running flag.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;

namespace RutorWidget
{
    [Service]
    public class DownloaderDaemonService : Service
    {
        /// <summary>
        /// Returning null makes the service unbindable, so it can only be started and stopped.
        /// </summary>
        public override Android.OS.IBinder? OnBind(Android.Content.Intent? intent) { return null; }

        public override void OnCreate()
        {
            base.OnCreate();

            try
            {
                // The manager is shared through Statics, so it is fetched only when no other
                // component has stored it yet.
                if (Statics.NotificationManager == null)
                {
                    Statics.NotificationManager = (NotificationManager?)GetSystemService(NotificationService);
                }

                NotificationChannel channel = new NotificationChannel("102", "downloader chanel", NotificationImportance.Default);
                channel.EnableLights(false);
                channel.EnableVibration(false);
                channel.SetSound(null, null);
                Statics.NotificationManager?.CreateNotificationChannel(channel);

                NotificationCompat.Builder notificationBuilder = new NotificationCompat.Builder(this, "102");
                var activityIntent = new Intent(this, typeof(TorrentDownloader.DownloaderActivity));
                // Tapping the notification opens DownloaderActivity on top of its declared parent
                // activities, and UpdateCurrent refreshes any existing pending intent that has
                // request code 0.
                var resultPendingIntent = TaskStackBuilder.Create(this).AddParentStack(Java.Lang.Class.FromType(typeof(TorrentDownloader.DownloaderActivity)))
                    .AddNextIntent(activityIntent).GetPendingIntent(0, (int)(PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent));

                notificationBuilder.SetPriority((int)NotificationPriority.High);
                notificationBuilder.SetTicker("").SetDefaults((int)NotificationDefaults.All).SetVisibility((int)NotificationVisibility.Public)
                    .SetContentIntent(resultPendingIntent).SetOngoing(false).SetSmallIcon(Resource.Drawable.icon_down)
                    .SetContentTitle("Downloading...").SetContentText("").SetAutoCancel(true);
                Notification notification = notificationBuilder.Build();

                StartForeground(102, notification);
                // This is set only after StartForeground returns, so if a Java exception is caught
                // below, the flag keeps its previous value.
                Statics.DownloaderDaemonServiceIsRunning = true;
            }
            catch (Java.Lang.Exception ex)
            {
                Statics.Log("Error on DownloaderDaemonService - OnCreate -> " + ex.Message, true);
            }
        }

        public override void OnDestroy()
        {
            Statics.DownloaderDaemonServiceIsRunning = false;
            base.OnDestroy();
        }
    }
}
