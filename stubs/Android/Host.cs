// Stand-in for the device: AndroidHost runs activities, services, dialogs, notifications and broadcasts in this process;
// LayoutReader inflates the app's Resources/layout/*.xml. Used by stubs/Phone and by tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static class AndroidHost
    {
        // All UI work (RunOnUiThread, taps, lifecycle) runs under this one lock.
        public static readonly object Ui = new object();
        static readonly object records = new object();
        static readonly List<Activity> activities = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static readonly Dictionary<int, Service> foreground = new Dictionary<int, Service>();
        static readonly Dictionary<int, Notification> notifications = new Dictionary<int, Notification>();
        static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new();
        static readonly List<Intent> externalIntents = new List<Intent>();
        static readonly List<string> toasts = new List<string>();
        static readonly List<string> logLines = new List<string>();
        static (Activity activity, int requestCode)? pendingResult;
        static NotificationManager notificationManager;
        static ClipboardManager clipboard;

        public static string StorageDir { get; private set; }

        // Forgets everything and makes a fresh device whose external files folder is storageDir.
        public static void Start(string storageDir)
        {
            lock (Ui)
            {
                StorageDir = Path.GetFullPath(storageDir);
                Directory.CreateDirectory(StorageDir);
                activities.Clear(); dialogs.Clear(); services.Clear(); foreground.Clear(); receivers.Clear();
                lock (records) { notifications.Clear(); externalIntents.Clear(); toasts.Clear(); logLines.Clear(); }
                pendingResult = null;
                notificationManager = new NotificationManager();
                clipboard = new ClipboardManager();
                Application.Context = new Application();
            }
        }

        // Starts the activity marked MainLauncher = true among the loaded assemblies.
        public static Activity Launch()
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(LoadableTypes)
                .FirstOrDefault(t => (Attribute.GetCustomAttribute(t, typeof(ActivityAttribute)) as ActivityAttribute)?.MainLauncher == true);
            return Launch(type ?? throw new InvalidOperationException("No activity with MainLauncher = true is loaded"));
        }

        public static Activity Launch(Type activityType)
        {
            Application.Context.StartActivity(new Intent(Application.Context, activityType).AddFlags(ActivityFlags.NewTask));
            return TopActivity;
        }

        public static Activity TopActivity { get { lock (Ui) return activities.LastOrDefault(); } }
        public static IReadOnlyList<Activity> Activities { get { lock (Ui) return activities.ToArray(); } }
        public static Dialog TopDialog { get { lock (Ui) return dialogs.LastOrDefault(); } }
        public static View TopWindow { get { lock (Ui) return (View)TopDialog?.root ?? TopActivity?.content; } }
        public static IReadOnlyList<string> Toasts { get { lock (records) return toasts.ToArray(); } }
        public static IReadOnlyList<string> LogLines { get { lock (records) return logLines.ToArray(); } }
        public static IReadOnlyList<Intent> ExternalIntents { get { lock (records) return externalIntents.ToArray(); } }
        public static IReadOnlyDictionary<int, Notification> Notifications { get { lock (records) return new Dictionary<int, Notification>(notifications); } }
        public static string Clipboard => clipboard?.PrimaryClip?.GetItemAt(0).Text;

        // The top window as text: a title line, then one line per shown view.
        public static string Dump()
        {
            lock (Ui)
            {
                var top = TopActivity;
                if (top == null) return "== no activity ==\n";
                var sb = new StringBuilder();
                sb.Append(TopDialog != null ? $"== dialog over {top.GetType().Name} ==\n" : $"== {top.GetType().Name} \"{top.Title}\" ==\n");
                DumpView(sb, TopWindow, 0);
                return sb.ToString();
            }
        }

        static void DumpView(StringBuilder sb, View v, int depth)
        {
            sb.Append(' ', depth * 2).Append(v.GetType().Name);
            var name = NameOf(v);
            if (name != null) sb.Append(" #").Append(name);
            if (v is TextView t && t.Text != "") sb.Append(" \"").Append(t.Text.Replace("\n", "\\n")).Append('"');
            if (v.Visibility != ViewStates.Visible) sb.Append(' ').Append(v.Visibility.ToString().ToLowerInvariant());
            if (!v.Enabled) sb.Append(" disabled");
            if (v.Selected) sb.Append(" selected");
            if (v is CompoundButton c) sb.Append(c.Checked ? " checked" : " unchecked");
            if (v.Alpha != 1f) sb.Append(" alpha=").Append(v.Alpha);
            if (v.LayoutParameters?.Height == 0) sb.Append(" height=0");
            if (v is RatingBar r) sb.Append(" rating=").Append(r.Rating);
            else if (v is ProgressBar p && p.Progress != 0) sb.Append(" progress=").Append(p.Progress);
            if (v is ImageView i && i.Drawable is Android.Graphics.Drawables.BitmapDrawable { Bitmap: { } b }) sb.Append($" image {b.Width}x{b.Height}");
            if (v is Android.Webkit.WebView w && w.Url != null) sb.Append(" url=").Append(w.Url);
            if (v is AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout { Refreshing: true }) sb.Append(" refreshing");
            sb.Append('\n');
            if (v.Visibility != ViewStates.Visible || v is not ViewGroup g) return;
            foreach (var child in g.children.ToArray()) DumpView(sb, child, depth + 1);
        }

        static string NameOf(View v) => v.hostName ?? LayoutReader.IdName(v.Id);

        // Finds a shown view in the top window by id name, else by exact text, else by text part; "name#2" is the second match.
        public static View Find(string idOrText)
        {
            lock (Ui)
            {
                var nth = 1;
                var hash = idOrText.LastIndexOf('#');
                if (hash > 0 && int.TryParse(idOrText[(hash + 1)..], out var n)) { nth = n; idOrText = idOrText[..hash]; }
                var shown = new List<View>();
                Collect(TopWindow, shown);
                foreach (var match in new Func<View, bool>[] {
                    v => NameOf(v) == idOrText,
                    v => v is TextView t && t.Text == idOrText,
                    v => v is TextView t && t.Text.Contains(idOrText, StringComparison.OrdinalIgnoreCase) })
                {
                    var found = shown.Where(match).ToList();
                    if (found.Count >= nth) return found[nth - 1];
                }
                return null;
            }
        }

        static void Collect(View v, List<View> into)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            into.Add(v);
            if (v is ViewGroup g) foreach (var c in g.children.ToArray()) Collect(c, into);
        }

        // A finger tap: touch listener (Down, Up), focus gained, click on the view or its nearest clickable parent, focus lost.
        // Returns false when nothing took the click (a disabled view).
        public static bool Tap(string idOrText)
        {
            lock (Ui)
            {
                var v = Find(idOrText) ?? throw new ArgumentException($"No shown view '{idOrText}' in the top window");
                if (!v.Enabled) return false;
                if (v.Touch(MotionEventActions.Down) | v.Touch(MotionEventActions.Up)) return true;
                v.SetFocus(true);
                View target = v, child = null;
                while (target != null && !target.HandlesClick) (child, target) = (target, target.Parent as View);
                var clicked = target != null && target.Enabled && (child == null ? target.PerformClick() : target.ClickFrom(child));
                v.SetFocus(false);
                return clicked;
            }
        }

        // Pulls the first SwipeRefreshLayout of the top window (or the one with that id name) down.
        public static void Refresh(string idName = null)
        {
            lock (Ui)
            {
                var list = new List<View>();
                Collect(TopWindow, list);
                var layout = list.OfType<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>().FirstOrDefault(l => idName == null || NameOf(l) == idName)
                             ?? throw new ArgumentException("No pull-to-refresh layout in the top window");
                layout.Pull();
            }
        }

        // The back key: closes the top dialog, else the top activity's OnBackPressed.
        public static void Back()
        {
            lock (Ui)
            {
                var d = TopDialog;
                if (d != null) { d.Cancel(); return; }
                TopActivity?.OnBackPressed();
            }
        }

        // Hands a result to the activity that last started another app for a result.
        public static void DeliverResult(Result resultCode, Intent data)
        {
            lock (Ui)
            {
                var p = pendingResult ?? throw new InvalidOperationException("No activity waits for a result");
                pendingResult = null;
                p.activity.ActivityResult(p.requestCode, resultCode, data);
            }
        }

        // Taps a posted notification: its content intent is sent.
        public static void OpenNotification(int id)
        {
            Notification n;
            lock (records) n = notifications.GetValueOrDefault(id) ?? throw new ArgumentException($"No notification {id}");
            lock (Ui) n.ContentIntent?.Send();
        }

        public static void Broadcast(string action) => SendBroadcast(Application.Context, new Intent(action));

        internal static void RunOnUi(Action action) { lock (Ui) action(); }

        internal static void AddToast(string text) { lock (records) toasts.Add(text); }

        internal static void AddLog(string line)
        {
            lock (records) logLines.Add(line);
            Console.Error.WriteLine(line);
        }

        internal static void StartActivity(Context from, Intent intent, int? requestCode)
        {
            if (intent.ComponentType == null)
            {
                lock (records) externalIntents.Add(intent);
                AddLog("I/AndroidHost: intent for another app: " + intent);
                // An intent without a class starts nothing: it is recorded and logged, and a
                // caller asking for a result waits for DeliverResult, where Android would start a
                // matching app or throw ActivityNotFoundException.
                if (requestCode != null && from is Activity asker) pendingResult = (asker, requestCode.Value);
                return;
            }
            lock (Ui)
            {
                var a = (Activity)Activator.CreateInstance(intent.ComponentType, true);
                a.Intent = intent;
                // The old top gets OnPause and OnStop before the new activity is created; Android
                // creates and resumes the new one before stopping the old.
                TopActivity?.Pause();
                activities.Add(a);
                // Saved state is always null here, because OnSaveInstanceState is never called.
                a.Create(null);
                if (!a.IsFinishing) a.Resume();
            }
        }

        internal static void Finish(Activity a)
        {
            lock (Ui)
            {
                if (a.IsFinishing) return;
                a.IsFinishing = true;
                var wasTop = TopActivity == a;
                dialogs.RemoveAll(d => d.Context == a);
                activities.Remove(a);
                if (wasTop) a.Pause();
                a.Destroy();
                // The finished top activity is paused, stopped and destroyed before the one below
                // resumes, while Android resumes the one below before stopping and destroying it.
                if (wasTop) TopActivity?.Resume();
            }
        }

        internal static void ShowDialog(Dialog d)
        {
            lock (Ui) { if (d.IsShowing) return; d.IsShowing = true; dialogs.Add(d); }
        }

        internal static void DismissDialog(Dialog d)
        {
            lock (Ui) { d.IsShowing = false; dialogs.Remove(d); }
        }

        internal static ComponentName StartService(Context from, Intent intent)
        {
            var type = intent.ComponentType ?? throw new ArgumentException("Service intent must be explicit: " + intent);
            lock (Ui)
            {
                if (!services.TryGetValue(type, out var s))
                {
                    s = (Service)Activator.CreateInstance(type, true);
                    services[type] = s;
                    // A second start of a running service does nothing here, where Android
                    // delivers each start to the service's OnStartCommand.
                    s.OnCreate();
                }
                return new ComponentName(from, type);
            }
        }

        internal static bool StopService(Type type)
        {
            lock (Ui)
            {
                if (type == null || !services.Remove(type, out var s)) return false;
                StopForeground(s, true);
                s.OnDestroy();
                return true;
            }
        }

        internal static void StartForeground(Service s, int id, Notification n)
        {
            lock (records) { foreground[id] = s; notifications[id] = n; }
        }

        internal static void StopForeground(Service s, bool remove)
        {
            lock (records)
                foreach (var id in foreground.Where(f => f.Value == s).Select(f => f.Key).ToList())
                {
                    foreground.Remove(id);
                    if (remove) notifications.Remove(id);
                }
        }

        internal static void Notify(int id, Notification n) { lock (records) notifications[id] = n; }

        // A foreground service's own notification stays, as on a device.
        internal static void CancelNotification(int? id)
        {
            lock (records)
                foreach (var key in notifications.Keys.Where(k => (id == null || k == id) && !foreground.ContainsKey(k)).ToList())
                    notifications.Remove(key);
        }

        internal static void RegisterReceiver(BroadcastReceiver r, IntentFilter f) { lock (Ui) receivers.Add((r, f)); }
        internal static void UnregisterReceiver(BroadcastReceiver r) { lock (Ui) receivers.RemoveAll(x => x.receiver == r); }

        internal static void SendBroadcast(Context from, Intent intent)
        {
            // Receivers run at once on the sender's thread under the UI lock, before SendBroadcast
            // returns; Android delivers broadcasts later on the main thread.
            lock (Ui)
                foreach (var (r, f) in receivers.ToArray())
                    if (f.HasAction(intent.Action)) r.OnReceive(from, intent);
        }

        internal static Java.Lang.Object SystemService(Context context, string name) => name switch
        {
            Context.NotificationService => notificationManager,
            Context.ClipboardService => clipboard,
            _ => null
        };

        internal static Java.IO.File ExternalFilesDir(string type)
        {
            var dir = Path.Combine(StorageDir ?? throw new InvalidOperationException("Call AndroidHost.Start(storageDir) first"), type ?? "");
            Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }

        internal static IEnumerable<Type> LoadableTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }

    // Reads the app's layouts, strings and drawables from Resources/ beside the app, named through its Resource class.
    internal static class LayoutReader
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, Type> registered = new Dictionary<string, Type>();
        static Type resource;
        static Dictionary<string, string> strings;

        static string Dir(string kind) => Path.Combine(AppContext.BaseDirectory, "Resources", kind);

        static Type ResourceClass()
        {
            if (resource != null) return resource;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var attr in a.GetCustomAttributes<ResourceDesignerAttribute>())
                    if (attr.IsApplication) return resource = a.GetType(attr.FullName);
            throw new InvalidOperationException("No assembly with [ResourceDesigner(IsApplication = true)] is loaded");
        }

        static FieldInfo[] Fields(string kind) =>
            ResourceClass().GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? Array.Empty<FieldInfo>();

        static string NameOf(string kind, int id) =>
            Fields(kind).FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name;

        static int IdOf(string kind, string name) =>
            (int)(Fields(kind).FirstOrDefault(f => f.Name == name)?.GetValue(null)
                  ?? throw new InvalidOperationException($"Resource.{kind}.{name} does not exist"));

        public static string IdName(int id) => id == View.NoId ? null : NameOf("Id", id);

        public static string StringValue(int id)
        {
            var name = NameOf("String", id) ?? throw new InvalidOperationException($"Unknown string resource 0x{id:x}");
            strings ??= XDocument.Load(Path.Combine(Dir("values"), "strings.xml")).Root!.Elements("string")
                .ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
            return strings.TryGetValue(name, out var v) ? v : throw new InvalidOperationException($"No string '{name}' in values/strings.xml");
        }

        public static string DrawablePath(int id)
        {
            var name = NameOf("Drawable", id) ?? throw new InvalidOperationException($"Unknown drawable resource 0x{id:x}");
            return Directory.Exists(Dir("drawable")) ? Directory.GetFiles(Dir("drawable"), name + ".*").FirstOrDefault() : null;
        }

        public static View Inflate(Context context, int layout, ViewGroup root, bool attachToRoot)
        {
            var name = NameOf("Layout", layout) ?? throw new InvalidOperationException($"Unknown layout resource 0x{layout:x}");
            var view = Make(context, Load(name));
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        static XElement Load(string layoutName)
        {
            var path = Path.Combine(Dir("layout"), layoutName + ".xml");
            if (!File.Exists(path)) throw new FileNotFoundException($"Layout file {path} is missing", path);
            return XDocument.Load(path).Root;
        }

        static View Make(Context context, XElement e)
        {
            // Only the include's id is applied; Android also lets its layout_width and
            // layout_height override those of the included root.
            if (e.Name.LocalName == "include")
            {
                var included = Make(context, Load(((string)e.Attribute("layout")).Replace("@layout/", "")));
                if (e.Attribute(AndroidNs + "id") != null) included.Id = Id((string)e.Attribute(AndroidNs + "id"), included);
                return included;
            }
            var view = (View)Activator.CreateInstance(TypeOf(e.Name.LocalName), context);
            foreach (var a in e.Attributes().Where(a => a.Name.Namespace == AndroidNs))
            {
                var value = a.Value;
                // Only these attributes are read, along with layout_width and layout_height below;
                // all others, such as orientation, gravity, margins and styles, are ignored,
                // unlike Android's inflater.
                switch (a.Name.LocalName)
                {
                    case "id": view.Id = Id(value, view); break;
                    case "text" when view is TextView t: t.Text = value.StartsWith("@string/") ? StringValue(IdOf("String", value[8..])) : value; break;
                    case "visibility": view.Visibility = Enum.Parse<ViewStates>(value, true); break;
                    case "enabled": view.Enabled = value != "false"; break;
                    case "checked" when view is CompoundButton c: c.Checked = value == "true"; break;
                    case "clickable" when view is CompoundButton c: c.Clickable = value != "false"; break;
                }
            }
            view.LayoutParameters = new ViewGroup.MarginLayoutParams(
                Size((string)e.Attribute(AndroidNs + "layout_width")), Size((string)e.Attribute(AndroidNs + "layout_height")));
            foreach (var child in e.Elements())
            {
                if (view is not ViewGroup g) throw new InvalidOperationException($"<{e.Name.LocalName}> cannot hold <{child.Name.LocalName}>");
                var c = Make(context, child);
                g.AddView(c, c.LayoutParameters);
            }
            return view;
        }

        static int Id(string value, View view)
        {
            // Framework ids get no number: the view keeps View.NoId and stores the bare name in
            // hostName for Find and Dump, where Android gives the framework's id.
            if (value.StartsWith("@android:id/")) { view.hostName = value[12..]; return View.NoId; }
            return IdOf("Id", value[(value.IndexOf('/') + 1)..]);
        }

        static int Size(string value) => value switch
        {
            null or "wrap_content" => ViewGroup.LayoutParams.WrapContent,
            "match_parent" or "fill_parent" => ViewGroup.LayoutParams.MatchParent,
            _ => int.TryParse(new string(value.TakeWhile(char.IsDigit).ToArray()), out var n) ? n : ViewGroup.LayoutParams.WrapContent
        };

        // Short tags name android.widget / android.view / android.webkit classes; dotted tags name a [Register]ed Java class.
        static Type TypeOf(string tag)
        {
            var own = typeof(View).Assembly;
            if (!tag.Contains('.'))
                return new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => own.GetType(ns + tag)).FirstOrDefault(t => t != null)
                       ?? throw new InvalidOperationException($"Error inflating class {tag}: no such view");
            var jni = tag.Replace('.', '/');
            lock (registered)
            {
                if (!registered.TryGetValue(jni, out var type))
                {
                    foreach (var t in AppDomain.CurrentDomain.GetAssemblies().SelectMany(AndroidHost.LoadableTypes))
                        if (typeof(View).IsAssignableFrom(t) && t.GetCustomAttribute<RegisterAttribute>(false) is { } r)
                            registered[r.Name] = t;
                    registered.TryGetValue(jni, out type);
                }
                return type ?? throw new InvalidOperationException($"Error inflating class {tag}: no view registers that name");
            }
        }
    }
}
