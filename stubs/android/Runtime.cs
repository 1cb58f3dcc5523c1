// Part of the stand-in for the Android platform (Mono.Android and the support library): Java interop, peers and handles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        static long lastHandle;
        static int purgeAt = 4096;
        static readonly Dictionary<IntPtr, WeakReference<Object>> peers = new();
        IntPtr handle;

        /// <summary>
        /// Handles here are numbers from a shared counter, not JNI references. Each peer is kept in
        /// a weak map under its handle, so Peek and GetObject can find it while it lives.
        /// </summary>
        public Object() => SetHandle(NewHandle(), JniHandleOwnership.DoNotTransfer);

        // A bound subclass built with no Java reference gets a new Java object of its own.
        public Object(IntPtr javaReference, JniHandleOwnership transfer) =>
            SetHandle(javaReference != IntPtr.Zero ? javaReference : NewHandle(), transfer);

        public IntPtr Handle => handle;
        public Class Class => new Class(GetType());
        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object");
        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            lock (peers)
            {
                if (handle != IntPtr.Zero) peers.Remove(handle);
                handle = value;
                if (value == IntPtr.Zero) return;
                peers[value] = new WeakReference<Object>(this);
                if (peers.Count < purgeAt) return;
                foreach (var dead in peers.Where(p => !p.Value.TryGetTarget(out _)).Select(p => p.Key).ToList()) peers.Remove(dead);
                purgeAt = Math.Max(4096, peers.Count * 2);
            }
        }

        internal static IntPtr NewHandle() => (IntPtr)Interlocked.Increment(ref lastHandle);

        internal static Object Peek(IntPtr handle)
        {
            lock (peers) return peers.TryGetValue(handle, out var w) && w.TryGetTarget(out var o) ? o : null;
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero) return null;
            if (Peek(handle) is Object known) return (T)(object)known;
            var mapped = JNIEnv.ClassOf(handle) is string jni ? Java.Interop.TypeManager.GetJavaToManagedType(jni) : null;
            var type = mapped != null && typeof(T).IsAssignableFrom(mapped) ? mapped : typeof(T);
            return (T)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        public void Dispose()
        {
            Dispose(true);
            SetHandle(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        internal virtual object Primitive => this;

        public static explicit operator int(Object value) => Convert.ToInt32(value.Primitive);
        public static explicit operator long(Object value) => Convert.ToInt64(value.Primitive);
        public static explicit operator float(Object value) => Convert.ToSingle(value.Primitive);
        public static explicit operator double(Object value) => Convert.ToDouble(value.Primitive);
        public static explicit operator bool(Object value) => Convert.ToBoolean(value.Primitive);
        public static explicit operator string(Object value) => value?.ToString();
        public static implicit operator Object(string value) => value == null ? null : new JavaString(value);
    }

    sealed class JavaString : Object
    {
        readonly string value;
        internal JavaString(string value) => this.value = value;
        internal override object Primitive => value;
        public override string ToString() => value;
    }

    public sealed class Integer : Object
    {
        readonly int value;
        internal Integer(int value) => this.value = value;
        internal override object Primitive => value;
        public override string ToString() => value.ToString();
    }

    public sealed class Class : Object
    {
        readonly Type type;
        internal Class(Type type) => this.type = type;
        public override string ToString() => "class " + JNIEnv.JniName(type).Replace('/', '.');
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message = null) : base(message) { }
    }

    public class Exception : Throwable
    {
        public Exception(string message = null) : base(message) { }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        internal File(string path) => AbsolutePath = System.IO.Path.GetFullPath(path);
        public string AbsolutePath { get; }
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportFieldAttribute : Attribute
    {
        public ExportFieldAttribute(string name) => Name = name;
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) => TypeParameters = typeParameters;
        public string[] TypeParameters { get; }
    }

    public static class TypeManager
    {
        static readonly Dictionary<string, List<Converter<string, Type>>> packages = new();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (TypeManager.packages)
                for (int i = 0; i < packages.Length; i++)
                {
                    if (!TypeManager.packages.TryGetValue(packages[i], out var list)) TypeManager.packages[packages[i]] = list = new();
                    list.Add(lookups[i]);
                }
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var entry in mappings)
            {
                if (entry.Length > javaType.Length && entry[javaType.Length] == ':' && entry.StartsWith(javaType, StringComparison.Ordinal))
                    return entry.Substring(javaType.Length + 1).Replace('/', '+');
            }
            return null;
        }

        public static Type GetJavaToManagedType(string jniName)
        {
            int slash = jniName.LastIndexOf('/');
            Converter<string, Type>[] lookups;
            lock (packages) lookups = slash > 0 && packages.TryGetValue(jniName.Substring(0, slash), out var l) ? l.ToArray() : Array.Empty<Converter<string, Type>>();
            return lookups.Select(f => f(jniName)).FirstOrDefault(t => t != null);
        }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) => Name = name;
        public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public static class Extensions
    {
        /// <summary>
        /// A plain managed cast here, which throws InvalidCastException when the object's type does
        /// not implement T. Android's JavaCast checks the Java type instead and can return a new
        /// wrapper.
        /// </summary>
        public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => (T)instance;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, whereas Android wraps it so that exceptions thrown in
        /// managed code are passed on to Java.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class JNIEnv
    {
        static readonly object gate = new();
        static readonly Dictionary<string, IntPtr> classes = new();
        static readonly Dictionary<IntPtr, string> classOf = new();
        static readonly Dictionary<(IntPtr, string), IntPtr> members = new();
        static readonly Dictionary<IntPtr, Dictionary<IntPtr, object>> fields = new();

        internal static string JniName(Type type)
            => type.GetCustomAttribute<RegisterAttribute>(false)?.Name ?? type.FullName.Replace('.', '/').Replace('+', '$');

        internal static string ClassOf(IntPtr handle)
        {
            lock (gate) return classOf.TryGetValue(handle, out var c) ? c : null;
        }

        /// <summary>
        /// Any class name gets a handle, made on its first lookup. JNI's FindClass fails with
        /// NoClassDefFoundError for a name it can't load.
        /// </summary>
        public static IntPtr FindClass(string classname)
        {
            lock (gate)
            {
                if (!classes.TryGetValue(classname, out var h)) classes[classname] = h = Java.Lang.Object.NewHandle();
                classOf[h] = "java/lang/Class";
                return h;
            }
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
            => cachedJniClassHandle != IntPtr.Zero ? cachedJniClassHandle : cachedJniClassHandle = FindClass(classname);

        static IntPtr Member(IntPtr jclass, string name, string sig)
        {
            lock (gate)
            {
                if (!members.TryGetValue((jclass, name + sig), out var id)) members[(jclass, name + sig)] = id = Java.Lang.Object.NewHandle();
                return id;
            }
        }

        /// <summary>
        /// An id is made on the first request for any name and signature. JNI's GetFieldID and
        /// GetMethodID fail with NoSuchFieldError or NoSuchMethodError when the member doesn't
        /// exist.
        /// </summary>
        public static IntPtr GetFieldID(IntPtr jclass, string name, string sig) => Member(jclass, name, sig);
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => Member(jclass, "static " + name, sig);
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Member(kls, name, signature);

        static object Get(IntPtr obj, IntPtr field)
        {
            lock (gate) return fields.TryGetValue(obj, out var f) && f.TryGetValue(field, out var v) ? v : null;
        }

        static void Set(IntPtr obj, IntPtr field, object value)
        {
            lock (gate)
            {
                if (!fields.TryGetValue(obj, out var f)) fields[obj] = f = new();
                f[field] = value;
            }
        }

        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => Get(jobject, jfieldID) is int v ? v : 0;
        public static long GetLongField(IntPtr jobject, IntPtr jfieldID) => Get(jobject, jfieldID) is long v ? v : 0;
        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => (Get(jobject, jfieldID) as Java.Lang.Object)?.Handle ?? IntPtr.Zero;
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => GetObjectField(jclass, jfieldID);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => Set(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val) => Set(jobject, jfieldID, val);
        /// <summary>
        /// Stores the managed peer of the handle, so a handle with no live peer is stored as null,
        /// unlike JNI, which keeps the reference itself.
        /// </summary>
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => Set(jobject, jfieldID, Java.Lang.Object.Peek(val));

        public static string GetString(IntPtr value, JniHandleOwnership transfer) => Java.Lang.Object.Peek(value)?.ToString();
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static void DeleteLocalRef(IntPtr jobject) { }

        static IntPtr NewInstance(string jniClass)
        {
            var h = Java.Lang.Object.NewHandle();
            lock (gate) classOf[h] = jniClass;
            return h;
        }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature) => NewInstance(JniName(type));

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId)
        {
            lock (gate) return NewInstance(classes.FirstOrDefault(c => c.Value == jclass).Key ?? "java/lang/Object");
        }

        /// <summary>
        /// Both do nothing here, whereas on Android they run the Java constructor for the new
        /// instance.
        /// </summary>
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId) { }
    }
}
