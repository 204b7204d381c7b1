// The start: does the device's part (stubs/Android's AndroidHost) and runs the app's launcher activity,
// printing the top window after each command read from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;

static class Program
{
    const string Help = "commands: tap <id or text>[#n], back, refresh [id], screen, wait <seconds>, result <ok|canceled|code> [key=value ...], " +
                        "intents, toasts, notifications, open <notification id>, broadcast <action>, clipboard, log, quit";

    static int Main(string[] args)
    {
        var opts = new Dictionary<string, string>();
        for (var i = 0; i + 1 < args.Length; i += 2) opts[args[i].TrimStart('-')] = args[i + 1];
        if (!opts.TryGetValue("storage", out var storage))
        {
            Console.Error.WriteLine("usage: Phone --storage DIR [--web WEB_DATA_DIR] [--server 127.0.0.1:PORT] [--router 127.0.0.1:PORT] [--login L --password P] [--data WEB_DATA_DIR]");
            return 2;
        }

        AndroidHost.Start(storage);
        if (opts.TryGetValue("web", out var web))
        {
            // The servers the app talks to, from stubs/Web, in this process on a free loopback port.
            var webServer = new Web.WebServer(0, web, "admin", "admin");
            webServer.Start();
            var address = "127.0.0.1:" + webServer.Port;
            foreach (var (key, value) in new[] { ("server", address), ("router", address), ("login", "admin"), ("password", "admin"), ("data", web) })
                opts.TryAdd(key, value);
            // The device's proxy setting: picture hosts are reached by name through that server.
            System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://" + address, true);
            Console.WriteLine($"Web: serving {web} on http://{address}/");
        }
        if (opts.TryGetValue("server", out var server))
            WriteSettings(server, opts);

        GC.KeepAlive(typeof(RutorWidget.SettingsValues)); // loads the app's assembly, where the launcher activity is
        AndroidHost.Launch();
        Console.WriteLine(Help);
        var toastsSeen = 0;
        while (true)
        {
            Console.Write(AndroidHost.Dump());
            var toasts = AndroidHost.Toasts;
            for (; toastsSeen < toasts.Count; toastsSeen++) Console.WriteLine("toast: " + toasts[toastsSeen]);
            Console.Write("> ");
            var line = Console.ReadLine();
            if (line == null) return 0;
            var parts = line.Trim().Split(' ', 2);
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                switch (parts[0])
                {
                    case "quit": return 0;
                    case "": case "screen": break;
                    case "tap": if (!AndroidHost.Tap(rest)) Console.WriteLine("(nothing took the tap)"); break;
                    case "back": AndroidHost.Back(); break;
                    case "refresh": AndroidHost.Refresh(rest == "" ? null : rest); break;
                    case "wait": Thread.Sleep(TimeSpan.FromSeconds(double.Parse(rest == "" ? "1" : rest, System.Globalization.CultureInfo.InvariantCulture))); break;
                    case "result": DeliverResult(rest); break;
                    case "intents": foreach (var i in AndroidHost.ExternalIntents) Console.WriteLine("intent: " + i); break;
                    case "toasts": foreach (var t in AndroidHost.Toasts) Console.WriteLine("toast: " + t); break;
                    case "notifications": foreach (var n in AndroidHost.Notifications) Console.WriteLine($"notification {n.Key}: {n.Value}"); break;
                    case "open": AndroidHost.OpenNotification(int.Parse(rest)); break;
                    case "broadcast": AndroidHost.Broadcast(rest); break;
                    case "clipboard": Console.WriteLine("clipboard: " + AndroidHost.Clipboard); break;
                    case "log": foreach (var l in AndroidHost.LogLines) Console.WriteLine(l); break;
                    default: Console.WriteLine(Help); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
                Console.Error.WriteLine(e);
            }
        }
    }

    // The app's own settings, pointed at the local server (stored ones are re-pointed); new ones show only the sample data's categories.
    static void WriteSettings(string server, Dictionary<string, string> opts)
    {
        var stored = RutorWidget.SettingsValues.LoadSettings();
        var settings = stored ?? new RutorWidget.SettingsValues();
        settings.ServerIp = server;
        settings.SetUrls();
        if (opts.TryGetValue("router", out var router)) settings.RouterAddress = router;
        if (opts.TryGetValue("login", out var login)) settings.Login = login;
        if (opts.TryGetValue("password", out var password)) settings.Password = password;
        var data = opts.GetValueOrDefault("data") ?? Path.Combine(AppContext.BaseDirectory, "../../../../Web/data");
        var categories = Path.Combine(data, "categories");
        if (stored == null && Directory.Exists(categories))
        {
            var present = Directory.GetFiles(categories).Select(f => Path.GetFileNameWithoutExtension(f)).ToHashSet();
            foreach (var key in settings.MainCategories.Keys.ToList()) settings.MainCategories[key] = present.Contains(key);
        }
        settings.SaveSettings();
    }

    // "result ok position=1234 duration=5678": the player app's answer to the activity that started it.
    static void DeliverResult(string text)
    {
        var words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var code = words.Length == 0 || words[0] == "ok" ? Result.Ok : words[0] == "canceled" ? Result.Canceled : (Result)int.Parse(words[0]);
        var data = new Intent();
        foreach (var pair in words.Skip(1).Select(w => w.Split('=', 2)).Where(p => p.Length == 2))
        {
            if (long.TryParse(pair[1], out var l)) data.PutExtra(pair[0], l);
            else if (bool.TryParse(pair[1], out var b)) data.PutExtra(pair[0], b);
            else data.PutExtra(pair[0], pair[1]);
        }
        AndroidHost.DeliverResult(code, data);
    }
}
