// Stand-in for Android.Content, Android.Content.Res and Android.Content.PM of Mono.Android: contexts route their work to AndroidHost.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Content.Res;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string ClipboardService = "clipboard";

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Resources Resources => Resources.System;
        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// Only the notification and clipboard names give a manager; any other name gives null,
        /// where Android also serves many other system services.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => AndroidHost.SystemService(this, name);
        public virtual void StartActivity(Intent intent) => AndroidHost.StartActivity(this, intent, null);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual ComponentName StartService(Intent service) => AndroidHost.StartService(this, service);
        /// <summary>
        /// Same as StartService: the service is not required to call StartForeground afterwards,
        /// unlike Android.
        /// </summary>
        public virtual ComponentName StartForegroundService(Intent service) => AndroidHost.StartService(this, service);
        public virtual bool StopService(Intent service) => AndroidHost.StopService(service.ComponentType);
        /// <summary>
        /// Always returns null, where Android returns the current sticky broadcast that matches the
        /// filter, if any.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { AndroidHost.RegisterReceiver(receiver, filter); return null; }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => AndroidHost.UnregisterReceiver(receiver);
        public virtual void SendBroadcast(Intent intent) => AndroidHost.SendBroadcast(this, intent);
        public virtual Java.IO.File GetExternalFilesDir(string type) => AndroidHost.ExternalFilesDir(type);
        public virtual Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// Keeps neither argument.
        /// </summary>
        public ComponentName(Context context, Type type) { }
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionUserPresent = "android.intent.action.USER_PRESENT";
        public const string ExtraText = "android.intent.extra.TEXT";

        readonly Bundle extras = new Bundle();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public Type ComponentType { get; private set; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public string Package { get; private set; }
        public ActivityFlags Flags { get; set; }

        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent PutExtra(string name, string value) { extras.Put(name, value); return this; }
        public Intent PutExtra(string name, long value) { extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { extras.Put(name, value); return this; }

        public string GetStringExtra(string name) => extras.GetString(name);
        /// <summary>
        /// An int extra is widened to long here; Android's getLongExtra returns the default for a
        /// value stored as int.
        /// </summary>
        public long GetLongExtra(string name, long defaultValue) => extras.Get(name) switch { long v => v, int i => i, _ => defaultValue };


        public override string ToString() =>
            string.Join(" ", new[] { Action, ComponentType?.Name, Data?.ToString(), Type, Package }.Where(s => s != null))
            + string.Concat(extras.KeySet().Select(k => $" {k}={extras.Get(k)}"));
    }

    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        public bool HasAction(string action) => actions.Contains(action);
    }

    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    [Register("android/content/ClipData", DoNotGenerateAcw = true)]
    public class ClipData : Java.Lang.Object
    {
        readonly Item item;
        ClipData(Item item) { this.item = item; }
        /// <summary>
        /// The index is ignored: every clip holds one item.
        /// </summary>
        public Item GetItemAt(int index) => item;
        /// <summary>
        /// The label is not kept.
        /// </summary>
        public static ClipData NewPlainText(string label, string text) => new ClipData(new Item(text));

        public class Item : Java.Lang.Object
        {
            public Item(string text) { Text = text; }
            public string Text { get; }
        }
    }

    [Register("android/content/ClipboardManager", DoNotGenerateAcw = true)]
    public class ClipboardManager : Java.Lang.Object
    {
        internal ClipboardManager() { }
        public ClipData PrimaryClip { get; set; }
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    [Register("android/content/res/Configuration", DoNotGenerateAcw = true)]
    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    // One set of resources for the system and the app: strings come from Resources/values/strings.xml of the app's output.
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();
        public string GetString(int id) => LayoutReader.StringValue(id);
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400, KeyboardHidden = 0x20, Keyboard = 0x10, UiMode = 0x200 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Sensor = 4 }

    // The stand-in device is a phone: it has no system features.
    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureLeanback = "android.software.leanback";
        public virtual bool HasSystemFeature(string name) => false;
    }

}
