// Part of the stand-in for the Android platform (Mono.Android and the support library): the device that runs the app (main looper, windows, components) and its console.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Media;
using Android.Net;
using Android.Net.Wifi;
using Android.Views;
using Android.Widget;

namespace AndroidDevice
{
    sealed class Looper
    {
        readonly object gate = new();
        readonly PriorityQueue<Action, (long, long)> queue = new();
        readonly Stopwatch clock = Stopwatch.StartNew();
        long seq;
        bool stopped;

        internal long Now => clock.ElapsedMilliseconds;

        internal void Post(Action action, long delay)
        {
            lock (gate)
            {
                if (stopped) return;
                queue.Enqueue(action, (Now + Math.Max(0, delay), seq++));
                Monitor.PulseAll(gate);
            }
        }

        internal void Stop()
        {
            lock (gate) { stopped = true; queue.Clear(); }
        }

        internal bool Pump(long ms, Func<bool> until, Action beforeEach)
        {
            long end = Now + ms;
            while (true)
            {
                beforeEach();
                if (until != null && until()) return true;
                Action next;
                lock (gate)
                {
                    long now = Now;
                    if (now >= end) return until == null;
                    if (!queue.TryPeek(out next, out var due) || due.Item1 > now)
                    {
                        Monitor.Wait(gate, (int)Math.Max(1, Math.Min(end, next == null ? end : due.Item1) - now));
                        continue;
                    }
                    queue.Dequeue();
                }
                next();
            }
        }
    }

    sealed class MainContext : SynchronizationContext
    {
        readonly Device device;
        internal MainContext(Device device) => this.device = device;
        public override void Post(SendOrPostCallback d, object state) => device.Post(() => d(state));
        public override SynchronizationContext CreateCopy() => this;

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == device.Main) { d(state); return; }
            using var done = new ManualResetEventSlim();
            device.Post(() => { try { d(state); } finally { done.Set(); } });
            done.Wait();
        }
    }

    sealed class Win
    {
        internal readonly string Kind;
        internal readonly Activity Activity;
        internal View Root;
        internal bool Live = true;
        internal object Owner;
        internal WindowManagerLayoutParams Params;

        internal Win(string kind, Activity activity) { Kind = kind; Activity = activity; }

        internal void SetRoot(View view)
        {
            if (Root != null) Root.RootOf = null;
            Root = view;
            if (view == null) return;
            view.RootOf = this;
            Device.Current?.RequestLayout();
            if (Live) view.Attached();
        }
    }

    public sealed class Device : IDisposable
    {
        static readonly HashSet<string> registered = new();
        readonly Looper looper = new();
        readonly List<Activity> activities = new();
        readonly List<Win> windows = new(), overlays = new();
        readonly Dictionary<Type, Service> services = new();
        readonly List<(IServiceConnection conn, Type type, Intent intent)> bindings = new();
        readonly HashSet<IServiceConnection> connected = new();
        readonly Dictionary<string, Java.Lang.Object> systemServices = new();
        Assembly app;
        string package, oldHome, oldXdg;
        SynchronizationContext oldContext;
        Notification notification;
        Service foreground;
        ISharedPreferences preferences;
        int startId;
        bool layoutDirty;

        public Device(string dataDir)
        {
            DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(Path.Combine(DataDir, "Documents"));
            Directory.CreateDirectory(Path.Combine(External, Android.OS.Environment.DirectoryDownloads));
            Current = this;
        }

        public static Device Current { get; private set; }
        internal static Device Need => Current ?? throw new InvalidOperationException("No Android device is running.");

        public string DataDir { get; }
        public int Width { get; set; } = 1080;
        public int Height { get; set; } = 1920;
        public bool NetworkUp { get; set; } = true;
        public List<string> Toasts { get; } = new();
        public List<string> SharedTexts { get; } = new();
        public string NotificationText => notification?.Text;
        public Activity TopActivity => activities.LastOrDefault();
        public IReadOnlyList<MediaPlayer> Players => PlayerList;

        internal List<MediaPlayer> PlayerList { get; } = new();
        internal Thread Main { get; private set; }
        internal long Now => looper.Now;
        internal string External => DataDir;
        internal Resources Resources { get; private set; }
        internal AssetManager Assets { get; private set; }
        internal PackageManager Packages { get; private set; }
        internal AudioManager.IOnAudioFocusChangeListener FocusListener { get; set; }
        internal ISharedPreferences Preferences => preferences ??= new SharedPreferences(Path.Combine(DataDir, "shared_prefs", package + "_preferences.xml"));

        internal void Post(Action action, long delay = 0) => looper.Post(action, delay);
        internal void RequestLayout() => layoutDirty = true;

        public void Launch(Assembly app)
        {
            this.app = app;
            var dir = Path.GetDirectoryName(app.Location);
            oldHome = System.Environment.GetEnvironmentVariable("HOME");
            oldXdg = System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            System.Environment.SetEnvironmentVariable("HOME", DataDir);
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Main = Thread.CurrentThread;
            oldContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new MainContext(this));
            var manifest = Path.Combine(dir, "Properties", "AndroidManifest.xml");
            package = File.Exists(manifest) ? (string)XDocument.Load(manifest).Root.Attribute("package") : app.GetName().Name.ToLowerInvariant();
            Resources = new Resources(app, Path.Combine(dir, "Resources"));
            Assets = new AssetManager(Path.Combine(dir, "Assets"));
            Packages = new PackageManager(app, package);
            RegisterTypePackages(dir);
            Application.Context = new Application();
            OpenActivity(app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("No activity has MainLauncher = true."));
            Run(Settle);
        }

        static void RegisterTypePackages(string dir)
        {
            foreach (var path in registered.Add(dir) ? Directory.GetFiles(dir, "*.dll").Where(HasTypeRegistrations) : Enumerable.Empty<string>())
                try { Assembly.Load(AssemblyName.GetAssemblyName(path)); } catch (Exception) { Assembly.LoadFrom(path); }
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                if (!asm.IsDynamic && asm.GetType("Java.Interop.__TypeRegistrations") is Type t && registered.Add(asm.FullName))
                    t.GetMethod("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(null, null);
        }

        static bool HasTypeRegistrations(string path)
        {
            try
            {
                using var pe = new PEReader(File.OpenRead(path));
                if (!pe.HasMetadata) return false;
                var md = pe.GetMetadataReader();
                return md.TypeDefinitions.Select(md.GetTypeDefinition).Any(t => md.GetString(t.Name) == "__TypeRegistrations" && md.GetString(t.Namespace) == "Java.Interop");
            }
            catch (BadImageFormatException) { return false; }
        }

        // Components

        internal void OpenActivity(Type type)
        {
            var attr = type.GetCustomAttribute<ActivityAttribute>();
            var existing = activities.FirstOrDefault(a => a.GetType() == type);
            var top = TopActivity;
            if (attr?.LaunchMode == LaunchMode.SingleInstance && existing != null)
            {
                if (existing == top) return;
                activities.Remove(existing);
                activities.Add(existing);
                foreach (var w in windows.Where(w => w.Activity == existing).ToList()) { windows.Remove(w); windows.Add(w); }
                top.Started = false;
                Resume(existing);
                return;
            }
            if (attr?.Theme != null) Resources.Check(attr.Theme);
            if (attr?.Icon != null) Resources.Check(attr.Icon);
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Window = new Win("activity", activity);
            windows.Add(activity.Window);
            activities.Add(activity);
            // The covered activity only has its Started flag cleared here, with no callback run,
            // whereas Android calls onPause and then onStop on an activity that another one
            // covers.
            if (top != null) top.Started = false;
            activity.OnCreate(null);
            Resume(activity);
        }

        /// <summary>
        /// Only OnStart is called here, so a resumed activity never gets OnResume, whereas Android
        /// follows onStart with onResume each time an activity comes to the front.
        /// </summary>
        void Resume(Activity activity)
        {
            RequestLayout();
            if (activity.Started) return;
            activity.Started = true;
            activity.OnStart();
        }

        internal void Finish(Activity activity)
        {
            if (!activities.Remove(activity)) return;
            foreach (var w in windows.Where(w => w.Activity == activity).ToList()) Close(w);
            if (TopActivity is Activity next) Resume(next);
            // OnDestroy is the only lifecycle callback a finishing activity gets here, whereas
            // Android calls onPause and onStop on it first.
            activity.OnDestroy();
        }

        internal void StartActivity(Intent intent)
        {
            if (intent.Component != null) { Post(() => OpenActivity(intent.Component)); return; }
            // An implicit intent other than ACTION_SEND throws InvalidOperationException here,
            // whereas Android throws ActivityNotFoundException. ACTION_SEND is not offered to any
            // activity or chooser; its text is only recorded in SharedTexts.
            if (intent.Action != Intent.ActionSend) throw new InvalidOperationException("No Activity found to handle Intent { act=" + intent.Action + " }");
            SharedTexts.Add(intent.Values.TryGetValue(Intent.ExtraText, out var text) ? text as string : "");
        }

        internal Type ServiceType(Intent intent)
            => intent.Component ?? app?.GetTypes().FirstOrDefault(t => typeof(Service).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
               ?? throw new InvalidOperationException("Unable to start service Intent { act=" + intent.Action + " }: not found");

        internal ComponentName StartService(Intent intent)
        {
            var type = ServiceType(intent);
            var delivered = intent.Parcelled();
            Post(() =>
            {
                if (!services.TryGetValue(type, out var service))
                {
                    services[type] = service = (Service)Activator.CreateInstance(type);
                    foreach (var b in bindings.Where(b => b.type == type).ToList()) Connect(b, service);
                }
                service.OnStartCommand(delivered, default, ++startId);
            });
            return new ComponentName(type);
        }

        internal bool BindService(Intent intent, IServiceConnection conn)
        {
            var type = ServiceType(intent);
            if (bindings.Any(b => b.conn == conn && b.type == type)) return true;
            var binding = (conn, type, intent);
            bindings.Add(binding);
            // The service is created only by StartService here, so a binding to a service that is
            // not running waits until it is started. On Android, bindService with BIND_AUTO_CREATE
            // would create the service for the binding.
            if (services.TryGetValue(type, out var service)) Connect(binding, service);
            return true;
        }

        void Connect((IServiceConnection conn, Type type, Intent intent) b, Service service)
        {
            var binder = service.Binder ??= service.OnBind(b.intent);
            Post(() =>
            {
                if (!bindings.Contains(b) || !connected.Add(b.conn)) return;
                b.conn.OnServiceConnected(new ComponentName(b.type), binder);
            });
        }

        internal void UnbindService(IServiceConnection conn)
        {
            // OnUnbind is never called here, whereas Android calls onUnbind on the service once
            // all its clients have unbound.
            bindings.RemoveAll(b => b.conn == conn);
            connected.Remove(conn);
        }

        internal void StopSelf(Service service)
        {
            if (services.TryGetValue(service.GetType(), out var s) && s == service) StopService(s.GetType());
        }

        internal bool StopService(Type type)
        {
            if (!services.TryGetValue(type, out var service)) return false;
            // The service is destroyed at once even while clients are bound, and each connected
            // client gets OnServiceDisconnected. On Android, a service that is still bound with
            // BIND_AUTO_CREATE stays alive after stopService, and onServiceDisconnected is sent
            // only when its hosting process is lost.
            service.OnDestroy();
            services.Remove(type);
            if (foreground == service) { foreground = null; notification = null; }
            foreach (var b in bindings.Where(b => b.type == type && connected.Remove(b.conn)).ToList())
                Post(() => { if (bindings.Contains(b)) b.conn.OnServiceDisconnected(new ComponentName(type)); });
            return true;
        }

        internal void Foreground(Service service, Notification n)
        {
            if (!services.ContainsValue(service)) return;
            foreground = service;
            notification = n;
        }

        internal Java.Lang.Object SystemService(string name)
        {
            if (!systemServices.TryGetValue(name, out var s))
                systemServices[name] = s = name switch
                {
                    Context.ConnectivityService => new ConnectivityManager(),
                    Context.WifiService => new WifiManager(),
                    Context.AudioService => new AudioManager(),
                    Context.WindowService => new WindowManager(),
                    Context.ActivityService => new ActivityManager(package),
                    _ => null,
                };
            return s;
        }

        // Windows

        internal void ShowDialog(Dialog dialog)
        {
            if (dialog.Window is { Live: true }) return;
            dialog.Window = new Win("dialog", dialog.Context as Activity) { Owner = dialog };
            windows.Add(dialog.Window);
            dialog.Window.SetRoot(dialog.View);
        }

        internal void ShowToast(View view, string text, int duration)
        {
            Toasts.Add(text);
            var w = new Win("toast", null) { Owner = text };
            overlays.Add(w);
            w.SetRoot(view);
            Post(() => Close(w), duration);
        }

        internal void AddOverlay(View view, ViewGroup.LayoutParams p)
        {
            var w = new Win("overlay", null) { Params = p as WindowManagerLayoutParams };
            view.LayoutParameters = p;
            overlays.Add(w);
            w.SetRoot(view);
        }

        internal void Close(Win w)
        {
            if (w == null || !w.Live) return;
            w.Live = false;
            windows.Remove(w);
            overlays.Remove(w);
            RequestLayout();
        }

        void LayoutIfNeeded()
        {
            if (!layoutDirty) return;
            layoutDirty = false;
            foreach (var w in windows.Concat(overlays).ToList()) w.Root?.Measure(Width, Height);
        }

        // Driving

        const int Settle = 100;

        public bool RunUntil(Func<bool> condition, int timeoutMs = 5000) => looper.Pump(timeoutMs, condition, LayoutIfNeeded);
        public void Run(int ms) => looper.Pump(ms, null, LayoutIfNeeded);

        void Act(Action action)
        {
            LayoutIfNeeded();
            action();
            Run(Settle);
        }

        IEnumerable<View> Search(string idName)
        {
            int id = Resources.Id("id", idName);
            var order = overlays.Where(w => w.Kind == "overlay").Reverse().ToList();
            foreach (var w in Enumerable.Reverse(windows)) { order.Add(w); if (w.Kind == "activity" || w.Kind == "dialog") break; }
            var found = new List<View>();
            foreach (var w in order) w.Root?.Each(v => { if (v.Id == id) found.Add(v); });
            return found;
        }

        View Target(string idName)
        {
            var views = Search(idName).Where(v => v.Shown).ToList();
            return views.FirstOrDefault(v => v.Enabled) ?? views.FirstOrDefault() ?? throw new InvalidOperationException("No visible view '" + idName + "' on the screen.");
        }

        public View FindView(string idName)
        {
            LayoutIfNeeded();
            var views = Search(idName).ToList();
            return views.FirstOrDefault(v => v.Shown) ?? views.FirstOrDefault();
        }

        void Gesture(View view, params (float x, float y)[] points)
        {
            var (ox, oy) = view.ScreenPosition;
            for (int i = 0; i < points.Length; i++)
            {
                var action = i == 0 ? MotionEventActions.Down : i == points.Length - 1 ? MotionEventActions.Up : MotionEventActions.Move;
                var (x, y) = points[i];
                if (!view.Dispatch(new MotionEvent(action, x, y, ox + x, oy + y)) && i == 0) return;
            }
        }

        public void Tap(string idName) => Act(() =>
        {
            var v = Target(idName);
            Gesture(v, (v.Width / 2f, v.Height / 2f), (v.Width / 2f, v.Height / 2f));
        });

        public void Touch(string idName, float x, float y) => Act(() => Gesture(Target(idName), (x, y), (x, y)));

        public void Drag(string idName, float x1, float y1, float x2, float y2) => Act(() =>
            Gesture(Target(idName), Enumerable.Range(0, 6).Select(i => i == 0 ? (x1, y1) : (x1 + (x2 - x1) * Math.Min(i, 4) / 4, y1 + (y2 - y1) * Math.Min(i, 4) / 4)).ToArray()));

        public void Type(string idName, string text) => Act(() => ((TextView)Target(idName)).Text = text);
        public void SelectSpinner(string idName, int position) => Act(() => ((Spinner)Target(idName)).Select(position));
        public void ClickRow(string listIdName, int row) => Act(() => Row(listIdName, row).RaiseClick(row));
        public void LongClickRow(string listIdName, int row) => Act(() => Row(listIdName, row).RaiseLongClick(row));

        public void TapInRow(string listIdName, int row, string idName) => Act(() =>
        {
            int id = Resources.Id("id", idName);
            var v = Row(listIdName, row).Kids[row].Find(id) ?? throw new InvalidOperationException("Row " + row + " of '" + listIdName + "' has no view '" + idName + "'.");
            Gesture(v, (v.Width / 2f, v.Height / 2f), (v.Width / 2f, v.Height / 2f));
        });

        AdapterView Row(string listIdName, int row)
        {
            var list = (AdapterView)Target(listIdName);
            if (row < 0 || row >= (list.Adapter?.Count ?? 0)) throw new ArgumentOutOfRangeException(nameof(row), "The list '" + listIdName + "' has no row " + row + ".");
            return list;
        }

        public void Back() => Act(() =>
        {
            if (windows.LastOrDefault()?.Owner is Dialog d) { if (d.Cancelable) (d.Cancel ?? d.Dismiss)(); }
            else TopActivity?.OnBackPressed();
        });

        public void SendAudioFocus(AudioFocus change) => Act(() => FocusListener?.OnAudioFocusChange(change));

        public void TapNotification() => Act(() => (notification?.ContentIntent ?? throw new InvalidOperationException("No notification is shown.")).Send());

        public void SendIntent(string action) => SendIntent(action, null, null);

        public void SendIntent(string action, string extraKey, Android.OS.IParcelable extra) => Act(() =>
        {
            var intent = new Intent().SetAction(action);
            if (extraKey != null) intent.PutExtra(extraKey, extra);
            StartService(intent);
        });

        // Reading

        public string Screen()
        {
            LayoutIfNeeded();
            var sb = new StringBuilder();
            var top = windows.LastOrDefault();
            if (top == null) sb.AppendLine("(no window)");
            else
            {
                var label = top.Owner is Dialog d ? "dialog " + d.Title : top.Activity.GetType().GetCustomAttribute<ActivityAttribute>()?.Label + " (" + top.Activity.GetType().Name + ")";
                sb.AppendLine("== " + label);
                Describe(top.Root, 1, sb);
            }
            sb.AppendLine("-- status");
            if (notification != null) sb.AppendLine("notification: " + notification.Title + " | " + notification.Text);
            foreach (var p in PlayerList.ToList())
                sb.AppendLine($"media: {p.Source} {(p.IsPlaying ? "playing" : "paused")} {p.CurrentPosition}/{p.Duration} ms, volume {p.Volume:0.00}");
            foreach (var w in overlays.ToList())
            {
                if (w.Kind == "toast") { sb.AppendLine("toast: " + w.Owner); continue; }
                sb.AppendLine($"overlay x={w.Params?.X} y={w.Params?.Y}");
                Describe(w.Root, 1, sb);
            }
            return sb.ToString();
        }

        void Describe(View v, int depth, StringBuilder sb)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            var id = Resources.IdName(v.Id);
            var text = (v as TextView)?.Text;
            bool print = id != null || !string.IsNullOrEmpty(text) || v is AdapterView;
            if (print)
            {
                sb.Append(' ', depth * 2).Append(id ?? "-").Append(' ').Append(v.GetType().Name);
                if (!string.IsNullOrEmpty(text)) sb.Append(" \"").Append(text).Append('"');
                if (v is ImageView { Source: not null } iv) sb.Append(" src=").Append(iv.Source);
                if (v.Background != null) sb.Append(" bg=").Append(v.Background);
                if (!v.Enabled) sb.Append(" [disabled]");
                if (v.Animating > 0) sb.Append(" [animating]");
                sb.AppendLine();
            }
            if (v is AdapterView list)
            {
                var rows = list.Kids;
                for (int i = 0; i < rows.Count; i++)
                    sb.Append(' ', depth * 2 + 2).Append(list is Spinner ? "selected " + ((Spinner)list).SelectedItemPosition : "row " + i).Append(": ").AppendLine(string.Join(" | ", Texts(rows[i])));
                return;
            }
            foreach (var c in v.Children) Describe(c, print ? depth + 1 : depth, sb);
        }

        static List<string> Texts(View row)
        {
            var texts = new List<string>();
            void Walk(View v)
            {
                if (v.Visibility != ViewStates.Visible) return;
                if (v is TextView t && !string.IsNullOrEmpty(t.Text)) texts.Add(t.Text);
                if (v is ImageView i && (i.Source ?? i.Background) is string image) texts.Add("[" + image.Substring(image.IndexOf('/') + 1) + "]");
                if (v is Button && !v.Enabled) texts.Add("[disabled]");
                foreach (var c in v.Children) Walk(c);
            }
            Walk(row);
            return texts;
        }

        public void Dispose()
        {
            void Safely(Action a)
            {
                try { a(); } catch (Exception e) { Console.Error.WriteLine("device: " + e.GetBaseException().Message); }
            }
            foreach (var a in Enumerable.Reverse(activities).ToList()) Safely(() => Finish(a));
            foreach (var t in services.Keys.ToList()) Safely(() => StopService(t));
            looper.Stop();
            if (Main != null)
            {
                System.Environment.SetEnvironmentVariable("HOME", oldHome);
                System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldXdg);
                SynchronizationContext.SetSynchronizationContext(oldContext);
            }
            if (Current == this) Current = null;
            Application.Context = null;
        }

        // Console

        public static void RunConsole(Assembly app, TextReader input, TextWriter output)
        {
            var own = Current == null;
            var device = Current ?? new Device(Path.Combine(Path.GetTempPath(), "rallavex-device"));
            try
            {
                device.Launch(app);
                device.Run(300);
                output.WriteLine(device.Screen());
                for (string line; (line = input.ReadLine()) != null;)
                {
                    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0) continue;
                    if (words[0] == "quit") break;
                    string shown;
                    try { shown = device.Command(words); }
                    catch (Exception e) { shown = "error: " + (e is TargetInvocationException { InnerException: not null } ? e.InnerException : e).Message + "\n" + device.Screen(); }
                    if (device.activities.Count == 0) { output.WriteLine("The app has left (no activity is running)."); break; }
                    output.WriteLine(shown);
                }
            }
            finally
            {
                if (own) device.Dispose();
            }
        }

        string Command(string[] w)
        {
            string Arg(int i) => w.Length > i ? w[i] : throw new ArgumentException("missing argument; type 'help'");
            float F(string s, int i) => float.Parse(s.Split(' ', StringSplitOptions.RemoveEmptyEntries)[i], System.Globalization.CultureInfo.InvariantCulture);
            string rest = w.Length > 2 ? w[2] : "";
            switch (w[0])
            {
                case "tap": Tap(Arg(1)); break;
                case "type": Type(Arg(1), rest); break;
                case "select": SelectSpinner(Arg(1), int.Parse(Arg(2))); break;
                case "row": ClickRow(Arg(1), int.Parse(Arg(2))); break;
                case "longrow": LongClickRow(Arg(1), int.Parse(Arg(2))); break;
                case "rowtap":
                    var rowAndView = Arg(2).Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                    TapInRow(Arg(1), int.Parse(rowAndView[0]), rowAndView.Length > 1 ? rowAndView[1] : throw new ArgumentException("missing argument; type 'help'"));
                    break;
                case "touch": Touch(Arg(1), F(Arg(2), 0), F(rest, 1)); break;
                case "drag": Drag(Arg(1), F(Arg(2), 0), F(rest, 1), F(rest, 2), F(rest, 3)); break;
                case "back": Back(); break;
                case "focus":
                    SendAudioFocus(Arg(1) switch { "gain" => AudioFocus.Gain, "loss" => AudioFocus.Loss, "transient" => AudioFocus.LossTransient, "duck" => AudioFocus.LossTransientCanDuck, _ => throw new ArgumentException("focus gain|loss|transient|duck") });
                    break;
                case "network": NetworkUp = Arg(1) == "on"; break;
                case "notification": TapNotification(); break;
                case "intent": SendIntent(Arg(1)); break;
                case "wait": Run(int.Parse(Arg(1))); break;
                case "screen": break;
                case "toasts": return string.Join("\n", Toasts);
                case "shared": return string.Join("\n", SharedTexts);
                case "files":
                    return string.Join("\n", Directory.GetFiles(DataDir, "*", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(DataDir, f) + " (" + new FileInfo(f).Length + " bytes)"));
                case "help":
                    return "tap ID | type ID TEXT | select ID N | row ID N | longrow ID N | rowtap ID N VIEW | touch ID X Y | drag ID X1 Y1 X2 Y2 | back\n"
                         + "focus gain|loss|transient|duck | network on|off | notification | intent ACTION | wait MS\n"
                         + "screen | toasts | shared | files | help | quit";
                default: throw new ArgumentException("unknown command '" + w[0] + "'; type 'help'");
            }
            Run(300);
            return Screen();
        }
    }
}
