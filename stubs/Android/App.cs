// Stand-in for Android.App of Mono.Android (activities, services, dialogs, notifications) and AndroidX.Core.App; the work is done by AndroidHost.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Views
{
    [Register("android/view/ContextThemeWrapper", DoNotGenerateAcw = true)]
    public class ContextThemeWrapper : ContextWrapper { }
}

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper
    {
        public static Context Context { get; internal set; }
        public static System.Threading.SynchronizationContext SynchronizationContext { get; } = new UiContext();

        // Runs posted work at once on the UI lock when it is free or already held; otherwise a worker waits for it.
        sealed class UiContext : System.Threading.SynchronizationContext
        {
            /// <summary>
            /// When the UI lock is free or already held by this thread, the callback runs at once
            /// on the caller; Android queues every Post to the main looper and returns before it
            /// runs.
            /// </summary>
            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                if (System.Threading.Monitor.TryEnter(AndroidHost.Ui))
                    try { d(state); } finally { System.Threading.Monitor.Exit(AndroidHost.Ui); }
                else
                    System.Threading.ThreadPool.QueueUserWorkItem(_ => AndroidHost.RunOnUi(() => d(state)));
            }

            public override void Send(System.Threading.SendOrPostCallback d, object state) => AndroidHost.RunOnUi(() => d(state));
        }
    }

    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextThemeWrapper
    {
        LayoutInflater inflater;
        internal readonly FrameLayout content;

        public Activity()
        {
            content = new FrameLayout(this);
            var a = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
            Title = a?.Label ?? "";
        }

        public Intent Intent { get; set; }
        public Window Window { get; } = new Window();
        public LayoutInflater LayoutInflater => inflater ??= new LayoutInflater(this);
        public bool IsFinishing { get; internal set; }
        public string Title { get; set; }

        internal void Create(Bundle state) => OnCreate(state);
        internal void Resume() { OnStart(); OnResume(); }
        internal void Pause() { OnPause(); OnStop(); }
        internal void Destroy() => OnDestroy();
        internal void ActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();

        public virtual void SetContentView(int layoutResID)
        {
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, content, true);
        }

        public virtual void SetContentView(View view)
        {
            content.RemoveAllViews();
            content.AddView(view);
        }

        public View FindViewById(int id) => content.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => content.FindViewById<T>(id);

        public virtual void Finish() => AndroidHost.Finish(this);
        /// <summary>
        /// Runs the action on the caller's thread once the UI lock is free, where Android posts it
        /// to the main thread when called from another thread.
        /// </summary>
        public void RunOnUiThread(Action action) => AndroidHost.RunOnUi(action);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => AndroidHost.StartActivity(this, intent, requestCode);
    }

    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public abstract IBinder OnBind(Intent intent);
        public void StartForeground(int id, Notification notification) => AndroidHost.StartForeground(this, id, notification);
    }

    // A dialog's window: its title, message, own view, list items and buttons as plain views.
    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly LinearLayout root;
        public Dialog(Context context)
        {
            Context = context;
            root = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical };
        }

        public Context Context { get; }
        public bool IsShowing { get; internal set; }

        /// <summary>
        /// Each call inserts another title view at the top, whereas Android's SetTitle replaces the
        /// one title.
        /// </summary>
        public void SetTitle(string title) => root.AddView(new TextView(Context) { Text = title, hostName = "alertTitle" }, 0);
        public void SetContentView(View view) => root.AddView(view);
        public virtual void Show() => AndroidHost.ShowDialog(this);
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            AndroidHost.DismissDialog(this);
        }
        /// <summary>
        /// Cancel only dismisses here; Android's also calls the dialog's cancel listener.
        /// </summary>
        public void Cancel() => Dismiss();
    }

    // What an AlertDialog.Builder collects; Apply turns it into the dialog's views.
    internal sealed class AlertParams
    {
        public string Title;
        public View View;

        public void Apply(Dialog dialog)
        {
            if (Title != null) dialog.SetTitle(Title);
            if (View != null) dialog.SetContentView(View);
        }
    }


    public enum NotificationImportance { Unspecified = -1000, None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

    public enum NotificationPriority { Min = -2, Low = -1, Default = 0, High = 1, Max = 2 }

    [Flags]
    public enum NotificationDefaults { Sound = 1, Vibrate = 2, Lights = 4, All = -1 }

    public enum NotificationVisibility { Secret = -1, Private = 0, Public = 1 }

    [Flags]
    public enum PendingIntentFlags { Mutable = 0x02000000, Immutable = 0x04000000, UpdateCurrent = 0x08000000, CancelCurrent = 0x10000000, NoCreate = 0x20000000, OneShot = 0x40000000 }

    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public class Notification : Java.Lang.Object
    {
        internal Notification() { }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public PendingIntent ContentIntent { get; set; }
        public override string ToString() => $"{Title} {Text}".Trim();
    }

    [Register("android/app/NotificationChannel", DoNotGenerateAcw = true)]
    public sealed class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The channel keeps nothing: its arguments and the EnableLights, EnableVibration and
        /// SetSound calls are ignored.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance) { }
        public void EnableLights(bool lights) { }
        public void EnableVibration(bool vibration) { }
        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) { }
    }

    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }
        public void CreateNotificationChannel(NotificationChannel channel) { }
        public void Cancel(int id) => AndroidHost.CancelNotification(id);
    }

    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly Intent intent;
        internal PendingIntent(Context context, Intent intent) { this.context = context; this.intent = intent; }
        /// <summary>
        /// Always starts the intent as an activity, whatever kind of pending intent Android would
        /// have made of it.
        /// </summary>
        public void Send() => context.StartActivity(intent);
    }
}

namespace AndroidX.Core.App
{
    using Android.App;

    [Register("androidx/core/app/NotificationCompat", DoNotGenerateAcw = true)]
    public class NotificationCompat : Java.Lang.Object
    {

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context, string channelId) { }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            /// <summary>
            /// Ticker, icon, priority, defaults, visibility, ongoing, only-alert-once and
            /// auto-cancel are accepted and dropped; the built notification keeps only title, text
            /// and content intent.
            /// </summary>
            public Builder SetTicker(string tickerText) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetPriority(int pri) => this;
            public Builder SetDefaults(int defaults) => this;
            public Builder SetVisibility(int visibility) => this;
            public Builder SetOngoing(bool ongoing) => this;
            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) => this;
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Notification Build() => new Notification { Title = n.Title, Text = n.Text, ContentIntent = n.ContentIntent };
        }
    }

    // Keeps the intents it is given; its pending intent opens the last one.
    [Register("androidx/core/app/TaskStackBuilder", DoNotGenerateAcw = true)]
    public sealed class TaskStackBuilder : Java.Lang.Object
    {
        readonly Context context;
        readonly List<Intent> intents = new List<Intent>();
        TaskStackBuilder(Context context) { this.context = context; }
        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);
        /// <summary>
        /// Adds no parent intents, unlike AndroidX, which adds the source activity's declared
        /// parents.
        /// </summary>
        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass) => this;
        public TaskStackBuilder AddNextIntent(Intent nextIntent) { intents.Add(nextIntent); return this; }
        /// <summary>
        /// With no intents this gives null, unlike AndroidX, which throws; requestCode and flags
        /// are ignored.
        /// </summary>
        public PendingIntent GetPendingIntent(int requestCode, int flags) =>
            intents.Count == 0 ? null : new PendingIntent(context, intents[^1]);
    }
}
