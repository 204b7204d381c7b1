/*
 * Runs a started Android service that keeps itself in the foreground and records in Statics
 * whether it is running. On creation it stores a NotificationManager in Statics if none is there
 * yet, and creates the shared lock receiver only once. It then registers that receiver for
 * user-present broadcasts and posts its foreground notification through SendNotification, which
 * relies on the stored manager. OnDestroy clears the running flag and unregisters the same shared
 * receiver. Java exceptions from creation and from the notification are logged through Statics.Log
 * instead of being rethrown.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Xamarin.Essentials;
using NotificationCompat = AndroidX.Core.App.NotificationCompat;

using System;
using System.Linq;

namespace RutorWidget
{
    [Service]
    public class DaemonService : Android.App.Service
    {
        /// <summary>
        /// Returning null means no client can bind, so the service only runs when started.
        /// </summary>
        public override IBinder? OnBind(Intent? intent)
        {
            return null;
        }

        public override void OnCreate()
        {
            try
            {
                base.OnCreate();

                // The manager is shared through Statics and fetched only when absent;
                // SendNotification calls it directly.
                if (Statics.NotificationManager == null)
                {
                    Statics.NotificationManager = (NotificationManager)GetSystemService(NotificationService);
                }

                // Register a screen unlock monitoring broadcast receiver
                if (Statics.LockReceiver == null)
                {
                    Statics.LockReceiver = new LockScreenReceiver();
                }
                // Runs on every OnCreate; OnDestroy unregisters it.
                RegisterReceiver(Statics.LockReceiver, new IntentFilter(Intent.ActionUserPresent));
                // Ticker and text are empty, so only the title shows, under channel and id 101.
                SendNotification("", "Rutor Widget is running", "", "widget message", 101);

                // This is set only after the steps above succeed; a Java exception earlier leaves
                // the flag unchanged.
                Statics.DaemonServiceIsRunning = true;


            }
            catch (Java.Lang.Exception e)
            {
                Statics.Log($"ERROR on DaemonService -> OnCreate {e}", true);
            }
        }

        private void SendNotification(string ticker, string title, string text, string channelName, int messageId)
        {
            try
            {
                // The channel id is the message id as text, so 101 gives channel "101".
                NotificationChannel notificationChannel = new NotificationChannel(messageId.ToString(), channelName, NotificationImportance.Default);
                notificationChannel.EnableLights(false);
                notificationChannel.EnableVibration(false);
                // With lights, vibration and sound off, the notice stays silent.
                notificationChannel.SetSound(null, null);

                Statics.NotificationManager.CreateNotificationChannel(notificationChannel);

                NotificationCompat.Builder notiCompatBuilder = new
                    NotificationCompat.Builder(this, messageId.ToString());

                Android.Content.Intent activityIntent = new Android.Content.Intent(this, typeof(Act));

                AndroidX.Core.App.TaskStackBuilder stackBuilder = AndroidX.Core.App.TaskStackBuilder.Create(this);
                // Tapping the notification opens Act with Act's declared parent activities placed
                // beneath it in the back stack.
                stackBuilder.AddParentStack(Java.Lang.Class.FromType(typeof(Act)));
                notiCompatBuilder.SetPriority((int)NotificationPriority.High);
                notiCompatBuilder.SetOnlyAlertOnce(true);
                stackBuilder.AddNextIntent(activityIntent);
                PendingIntent pendingIntent = stackBuilder.GetPendingIntent(0, (int)(PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable));

                notiCompatBuilder
                    .SetTicker(ticker)
                    .SetDefaults((int)NotificationDefaults.All)
                    .SetVisibility((int)NotificationVisibility.Public)
                    .SetContentIntent(pendingIntent)
                    .SetOngoing(false)
                    .SetSmallIcon(Resource.Drawable.line_components_icons_notification)
                    .SetContentTitle(title)
                    .SetContentText(text)
                    .SetAutoCancel(true);

                Notification notification = notiCompatBuilder.Build();
                // The same message id serves as the foreground notification id.
                StartForeground(messageId, notification);

                Statics.CancelMessage(messageId);
            }
            catch (Java.Lang.Exception e)
            {
                Statics.Log($"ERROR on DaemonService - SendNotification -> {e}", true);
            }
        }

        public override void OnDestroy()
        {
            // The flag is cleared before the receiver is unregistered.
            Statics.DaemonServiceIsRunning = false;
            UnregisterReceiver(Statics.LockReceiver);
            base.OnDestroy();
        }
    }


}
