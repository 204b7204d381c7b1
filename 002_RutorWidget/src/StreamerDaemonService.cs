/*
 * Mirrors the downloader service for streaming: it holds a foreground "Streaming..." notification
 * and reports its state in Statics.StreamerDaemonServiceIsRunning. OnCreate sets that flag once
 * the service is in the foreground, and OnDestroy clears it. It uses its own channel and
 * notification id, "103", rather than the downloader's "102", so the two notifications do not
 * replace each other. Tapping either one still opens the same DownloaderActivity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;

namespace RutorWidget
{
    [Service]
    public class StreamerDaemonService : Service
    {
        /// <summary>
        /// No binder is offered, so callers can only start or stop the service.
        /// </summary>
        public override Android.OS.IBinder? OnBind(Android.Content.Intent? intent) { return null; }

        public override void OnCreate()
        {
            base.OnCreate();

            try
            {
                if (Statics.NotificationManager == null)
                {
                    Statics.NotificationManager = (NotificationManager?)GetSystemService(NotificationService);
                }

                // The channel has lights, vibration and sound switched off, so the long-lived
                // notification stays quiet. Creating a channel again with the same id on a later
                // OnCreate does not make a second channel.
                NotificationChannel channel = new NotificationChannel("103", "streamer chanel", NotificationImportance.Default);
                channel.EnableLights(false);
                channel.EnableVibration(false);
                channel.SetSound(null, null);
                Statics.NotificationManager?.CreateNotificationChannel(channel);

                NotificationCompat.Builder notificationBuilder = new NotificationCompat.Builder(this, "103");
                var activityIntent = new Intent(this, typeof(TorrentDownloader.DownloaderActivity));
                var resultPendingIntent = TaskStackBuilder.Create(this).AddParentStack(Java.Lang.Class.FromType(typeof(TorrentDownloader.DownloaderActivity)))
                    .AddNextIntent(activityIntent).GetPendingIntent(0, (int)(PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent));

                notificationBuilder.SetPriority((int)NotificationPriority.High);
                notificationBuilder.SetTicker("").SetDefaults((int)NotificationDefaults.All).SetVisibility((int)NotificationVisibility.Public)
                    .SetContentIntent(resultPendingIntent).SetOngoing(false).SetSmallIcon(Resource.Drawable.icon_down)
                    .SetContentTitle("Streaming...").SetContentText("").SetAutoCancel(true);
                Notification notification = notificationBuilder.Build();

                // The builder and the channel share the id "103", which links the notification to
                // the silent channel created above.
                StartForeground(103, notification);
                Statics.StreamerDaemonServiceIsRunning = true;
            }
            catch (Java.Lang.Exception ex)
            {
                // Only Java exceptions are caught here, and in that case the running-flag
                // assignment above is skipped.
                Statics.Log("Error on StreamerDaemonService - OnCreate -> " + ex.Message, true);
            }
        }
        public override void OnDestroy()
        {
            Statics.StreamerDaemonServiceIsRunning = false;
            base.OnDestroy();
        }
    }
}
