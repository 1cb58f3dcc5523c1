/*
 * Binds a Java logging interface to managed code. It has a readable and writable integer level, a
 * check that takes a string and a level, and two general log methods that take a numeric level.
 * There are also five one-letter methods, each with one overload taking two strings and another
 * adding a Throwable. Each member's Register attribute names the Java method and its JNI
 * signature, so overloads that share a name stay bound to separate Java methods.
 */
using System;
using Android.Runtime;

namespace FabricSdk.Bindings
{
    [Register("io/fabric/sdk/android/Logger", "", "FabricSdk.Bindings.ILoggerInvoker")]
    public partial interface ILogger : IJavaObject, IDisposable
    {
        int LogLevel
        {
            [Register("getLogLevel", "()I", "GetGetLogLevelHandler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
            get;
            [Register("setLogLevel", "(I)V", "GetSetLogLevel_IHandler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
            set;
        }

        /// <summary>
        /// Each one-letter method below comes in two overloads that differ only in the trailing
        /// Throwable. The distinct JNI signatures in Register keep each overload bound to its own
        /// Java method.
        /// </summary>
        [Register("d", "(Ljava/lang/String;Ljava/lang/String;)V", "GetD_Ljava_lang_String_Ljava_lang_String_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void D(string p0, string p1);

        [Register("d", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetD_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void D(string p0, string p1, global::Java.Lang.Throwable p2);

        [Register("e", "(Ljava/lang/String;Ljava/lang/String;)V", "GetE_Ljava_lang_String_Ljava_lang_String_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void E(string p0, string p1);

        [Register("e", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetE_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void E(string p0, string p1, global::Java.Lang.Throwable p2);

        [Register("i", "(Ljava/lang/String;Ljava/lang/String;)V", "GetI_Ljava_lang_String_Ljava_lang_String_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void I(string p0, string p1);

        [Register("i", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetI_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void I(string p0, string p1, global::Java.Lang.Throwable p2);

        /// <summary>
        /// Takes a string then an int, and returns a Java boolean, shown by the Z at the end of the
        /// signature.
        /// </summary>
        [Register("isLoggable", "(Ljava/lang/String;I)Z", "GetIsLoggable_Ljava_lang_String_IHandler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        bool IsLoggable(string p0, int p1);

        /// <summary>
        /// The int comes first here, unlike IsLoggable, matching the Java signature
        /// (ILjava/lang/String;Ljava/lang/String;)V, so the argument order must stay as declared.
        /// </summary>
        [Register("log", "(ILjava/lang/String;Ljava/lang/String;)V", "GetLog_ILjava_lang_String_Ljava_lang_String_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void Log(int p0, string p1, string p2);

        /// <summary>
        /// Differs from the three-argument Log only by the trailing boolean, which is the Z in its
        /// JNI signature.
        /// </summary>
        [Register("log", "(ILjava/lang/String;Ljava/lang/String;Z)V", "GetLog_ILjava_lang_String_Ljava_lang_String_ZHandler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void Log(int p0, string p1, string p2, bool p3);

        [Register("v", "(Ljava/lang/String;Ljava/lang/String;)V", "GetV_Ljava_lang_String_Ljava_lang_String_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void V(string p0, string p1);

        [Register("v", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetV_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void V(string p0, string p1, global::Java.Lang.Throwable p2);

        [Register("w", "(Ljava/lang/String;Ljava/lang/String;)V", "GetW_Ljava_lang_String_Ljava_lang_String_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void W(string p0, string p1);

        [Register("w", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetW_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:FabricSdk.Bindings.ILoggerInvoker, FabricSdk.Bindings")]
        void W(string p0, string p1, global::Java.Lang.Throwable p2);
    }
}
