// Part of the stand-in for the Android platform (Mono.Android and the support library): contexts, intents, resources, OS and utilities.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using AndroidDevice;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Color { public const int Transparent = 17170445; }
        public sealed class Layout { public const int SelectDialogItem = 17367057; }
    }
}

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity", AudioService = "audio", ConnectivityService = "connectivity", WifiService = "wifi", WindowService = "window";

        public AssetManager Assets => Device.Need.Assets;
        public Resources Resources => Device.Need.Resources;
        public PackageManager PackageManager => Device.Need.Packages;
        public string GetString(int resId) => Resources.Text(resId);
        public Java.Lang.Object GetSystemService(string name) => Device.Need.SystemService(name);
        public ComponentName StartService(Intent service) => Device.Need.StartService(service);
        public bool StopService(Intent name) => Device.Need.StopService(Device.Need.ServiceType(name));
        /// <summary>
        /// The flags argument is ignored here. On Android, flags change how the binding affects the
        /// service's process.
        /// </summary>
        public bool BindService(Intent service, IServiceConnection conn, Bind flags) => Device.Need.BindService(service, conn);
        public void UnbindService(IServiceConnection conn) => Device.Need.UnbindService(conn);
        public void StartActivity(Intent intent) => Device.Need.StartActivity(intent);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN", ActionSend = "android.intent.action.SEND";
        public const string CategoryHome = "android.intent.category.HOME", ExtraText = "android.intent.extra.TEXT";
        internal Type Component;
        internal Android.Net.Uri Data;
        internal string MimeType;
        internal readonly List<string> Categories = new();
        internal readonly Dictionary<string, object> Values = new();

        public Intent() { }
        public Intent(Context packageContext, Type type) => Component = type;
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public string Action { get; private set; }
        public Bundle Extras => Values.Count == 0 ? null : new Bundle(Values);
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public Intent SetType(string type) { MimeType = type; return this; }
        public Intent PutExtra(string name, IParcelable value) { Values[name] = value; return this; }
        public Intent PutExtra(string name, string value) { Values[name] = value; return this; }

        internal Intent Parcelled()
        {
            var copy = new Intent { Component = Component, Action = Action, Data = Data, MimeType = MimeType };
            copy.Categories.AddRange(Categories);
            foreach (var (key, value) in Values) copy.Values[key] = value is IParcelable p ? ThroughParcel(p) : value;
            return copy;
        }

        static Java.Lang.Object ThroughParcel(IParcelable value)
        {
            var parcel = new Parcel();
            value.WriteToParcel(parcel, default);
            var creator = value.GetType().GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetParameters().Length == 0 && m.GetCustomAttribute<Java.Interop.ExportFieldAttribute>()?.Name == "CREATOR")
                ?? throw new InvalidOperationException("Parcelable protocol requires a Parcelable.Creator object called CREATOR on class " + value.GetType().FullName);
            return ((IParcelableCreator)creator.Invoke(null, null)).CreateFromParcel(parcel);
        }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        readonly Type type;
        internal ComponentName(Type type) => this.type = type;
        /// <summary>
        /// Android's ComponentName gives "ComponentInfo{package/class}". This stub leaves out the
        /// package and prints only the type's full name.
        /// </summary>
        public override string ToString() => "ComponentInfo{" + type.FullName + "}";
    }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    public enum Bind { AdjustWithActivity = 128 }

    public interface ISharedPreferences
    {
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        bool Commit();
    }

    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, int> values = new();

        internal SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
                foreach (var e in XDocument.Load(file).Root.Elements("int")) values[(string)e.Attribute("name")] = (int)e.Attribute("value");
        }

        public int GetInt(string key, int defValue)
        {
            lock (values) return values.TryGetValue(key, out var v) ? v : defValue;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, int> pending = new();
            internal Editor(SharedPreferences prefs) => this.prefs = prefs;

            public ISharedPreferencesEditor PutInt(string key, int value) { pending[key] = value; return this; }

            public bool Commit()
            {
                lock (prefs.values)
                {
                    foreach (var (k, v) in pending) prefs.values[k] = v;
                    Directory.CreateDirectory(Path.GetDirectoryName(prefs.file));
                    new XElement("map", prefs.values.Select(kv => new XElement("int", new XAttribute("name", kv.Key), new XAttribute("value", kv.Value)))).Save(prefs.file);
                }
                // This stub returns true whenever the write gets this far. If the write fails, it
                // throws an IO exception, whereas Android's Commit returns false.
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { SingleInstance = 3 }
    public enum ScreenOrientation { Portrait = 1 }
    public enum PackageInfoFlags { }

    public class PackageManager : Java.Lang.Object
    {
        readonly Assembly app;
        readonly string package;
        internal PackageManager(Assembly app, string package) { this.app = app; this.package = package; }

        /// <summary>
        /// Any intent carrying a category gives an empty list here, only this app's types are
        /// searched, and flags are ignored. Android matches categories against the filters and
        /// searches every installed package.
        /// </summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
            => app.GetTypes().Where(t => intent.Categories.Count == 0 && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
                .Select(t => new ResolveInfo(new ActivityInfo(package))).ToList();
    }

    public class ResolveInfo : Java.Lang.Object
    {
        internal ResolveInfo(ActivityInfo info) => ActivityInfo = info;
        public ActivityInfo ActivityInfo { get; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        internal ActivityInfo(string taskAffinity) => TaskAffinity = taskAffinity;
        public string TaskAffinity { get; }
    }
}

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        readonly string dir;
        internal AssetManager(string dir) => this.dir = dir;
        /// <summary>
        /// A missing asset throws System.IO.FileNotFoundException here. In Xamarin's
        /// AssetManager.Open it throws Java.IO.FileNotFoundException.
        /// </summary>
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(dir, fileName));
    }

    public sealed class Resources : Java.Lang.Object
    {
        static readonly StringComparer nocase = StringComparer.OrdinalIgnoreCase;
        readonly Dictionary<int, (string kind, string name)> names = new();
        readonly Dictionary<string, int> ids = new(nocase);
        readonly Dictionary<string, XElement> values = new(nocase);
        readonly Dictionary<string, string> files = new(nocase);

        internal Resources(Assembly app, string dir)
        {
            names[Android.Resource.Color.Transparent] = ("color", "transparent");
            names[Android.Resource.Layout.SelectDialogItem] = ("layout", "select_dialog_item");
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            foreach (var kind in resource?.GetNestedTypes() ?? Type.EmptyTypes)
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                {
                    int id = (int)f.GetRawConstantValue();
                    names[id] = (kind.Name.ToLowerInvariant(), f.Name);
                    ids[kind.Name + "/" + f.Name] = id;
                }
            if (!Directory.Exists(dir)) return;
            foreach (var sub in Directory.GetDirectories(dir))
            {
                // Qualifiers after the dash are dropped, and the first file read for a name wins.
                // Android picks among qualified folders by the device configuration.
                var kind = Path.GetFileName(sub).Split('-')[0];
                foreach (var file in Directory.GetFiles(sub))
                    if (kind == "values")
                        foreach (var e in XDocument.Load(file).Root.Elements())
                            values.TryAdd((e.Name.LocalName.EndsWith("array") ? "array" : e.Name.LocalName) + "/" + (string)e.Attribute("name"), e);
                    else files.TryAdd(kind + "/" + Path.GetFileName(file).Split('.')[0], file);
            }
        }

        public string[] GetStringArray(int id) => Value("array", Name(id, "array")).Elements("item").Select(i => Resolve(i.Value)).ToArray();

        static NotFoundException Missing(string what) => new NotFoundException("Resource " + what + " not found");

        string Name(int id, params string[] kinds)
            => names.TryGetValue(id, out var n) && kinds.Contains(n.kind) ? n.name : throw Missing("ID #0x" + id.ToString("x"));

        internal string IdName(int id) => names.TryGetValue(id, out var n) && n.kind == "id" ? n.name : null;
        internal string Describe(int id) => names.TryGetValue(id, out var n) ? "@" + n.kind + "/" + n.name : "#0x" + id.ToString("x");
        internal int Id(string kind, string name) => ids.TryGetValue(kind + "/" + name, out var id) ? id : throw Missing("@" + kind + "/" + name);
        internal bool TryId(string name, out int id) => ids.TryGetValue("id/" + name, out id);
        internal int Ref(string reference) => Id(reference.Substring(1, reference.IndexOf('/') - 1).TrimStart('+'), reference.Substring(reference.IndexOf('/') + 1));
        internal XElement Value(string kind, string name) => values.TryGetValue(kind + "/" + name, out var e) ? e : throw Missing("@" + kind + "/" + name);
        internal string File(string kind, string name) => files.TryGetValue(kind + "/" + name, out var f) ? f : throw Missing("@" + kind + "/" + name);
        internal string Text(int id) => Resolve(Value("string", Name(id, "string")).Value);
        internal XElement Layout(int id) => XDocument.Load(File("layout", Name(id, "layout"))).Root;

        internal void Check(string reference)
        {
            var (kind, name) = (reference.Substring(1, reference.IndexOf('/') - 1), reference.Substring(reference.IndexOf('/') + 1));
            if (kind is "drawable" or "mipmap" or "layout") File(kind, name); else Value(kind, name);
        }

        internal string Resolve(string text)
        {
            if (text.StartsWith("@string/")) return Resolve(Value("string", text.Substring(8)).Value);
            text = text.Trim();
            if (text.Length > 1 && text[0] == '"' && text[^1] == '"') text = text[1..^1];
            return text.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");
        }

        internal int Color(int id) => id == Android.Resource.Color.Transparent ? 0 : ParseColor(Value("color", Name(id, "color")).Value.Trim());

        internal int ParseColor(string text)
        {
            if (text.StartsWith("@color/")) return ParseColor(Value("color", text.Substring(7)).Value.Trim());
            var hex = text.TrimStart('#');
            if (hex.Length <= 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
            return unchecked((int)Convert.ToUInt32(hex.Length == 6 ? "FF" + hex : hex, 16));
        }

        internal Android.Graphics.Drawables.Drawable LoadDrawable(int id)
        {
            var (kind, name) = names.TryGetValue(id, out var n) ? n : ("", "");
            if (kind == "color") { Color(id); return new Android.Graphics.Drawables.Drawable(); }
            var file = File(kind is "drawable" or "mipmap" ? kind : throw Missing("ID #0x" + id.ToString("x")), name);
            // A non-PNG file, such as an XML drawable, yields a bare Drawable here. Android
            // inflates such a file into its matching drawable class.
            return file.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? new Android.Graphics.Drawables.BitmapDrawable(file) : new Android.Graphics.Drawables.Drawable();
        }

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map;
        public Bundle() => map = new();
        internal Bundle(Dictionary<string, object> values) => map = new(values);
        public bool ContainsKey(string key) => map.ContainsKey(key);
        public Java.Lang.Object GetParcelable(string key) => map.TryGetValue(key, out var v) ? v as Java.Lang.Object : null;
    }

    public sealed class Parcel : Java.Lang.Object
    {
        readonly List<object> items = new();
        int next;
        internal Parcel() { }
        public void WriteInt(int val) => items.Add(val);
        public void WriteLong(long val) => items.Add(val);
        public void WriteString(string val) => items.Add(val);
        /// <summary>
        /// Each write fills one slot, and reading a different type from a slot throws
        /// InvalidCastException. Android's Parcel reads raw bytes with no such type check.
        /// </summary>
        public int ReadInt() => next < items.Count ? (int)items[next++] : 0;
        public long ReadLong() => next < items.Count ? (long)items[next++] : 0;
        public string ReadString() => next < items.Count ? (string)items[next++] : null;
    }

    public enum ParcelableWriteFlags { }

    public interface IParcelable
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }

    public interface IBinder { }

    public class Binder : Java.Lang.Object, IBinder
    {
        public virtual bool IsBinderAlive => true;
    }

    /// <summary>
    /// The Handler has no members, so it can neither post nor handle messages, unlike Android's
    /// Handler.
    /// </summary>
    public class Handler : Java.Lang.Object
    {
    }

    public enum WakeLockFlags { Partial = 1 }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download", MediaMounted = "mounted", MediaMountedReadOnly = "mounted_ro";
        public static string ExternalStorageState => Directory.Exists(Device.Need.External) ? MediaMounted : "unmounted";
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(Path.Combine(Device.Need.External, type));
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context) => Device.Need.Preferences;
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Android.Content.Context context, int id) => context.Resources.Color(id);
    }
}

namespace Android.Util
{
    public interface IAttributeSet { }

    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            var line = "D/" + tag + ": " + msg;
            Console.Error.WriteLine(line);
            return line.Length;
        }
    }
}
