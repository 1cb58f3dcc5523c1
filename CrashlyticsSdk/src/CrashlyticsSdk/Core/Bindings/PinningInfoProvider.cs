/*
 * Binds a Java interface whose three no-argument methods supply a key store password, a key store
 * stream and an array of pin strings. Each member's Register attribute gives the Java method name
 * and JNI signature, and names a handler on the invoker type that carries calls across the bridge.
 */
using System;
using System.IO;
using Android.Runtime;

namespace CrashlyticsSdk.Core.Bindings
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.crashlytics.android.core']/interface[@name='PinningInfoProvider']"
	[Register ("com/crashlytics/android/core/PinningInfoProvider", "", "CrashlyticsSdk.Core.Bindings.IPinningInfoProviderInvoker")]
	public interface IPinningInfoProvider : IJavaObject, IDisposable
	{
		/// <summary>
		/// Bound to getKeyStorePassword, which returns a java.lang.String that reaches managed code
		/// as a string.
		/// </summary>
		string KeyStorePassword {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.crashlytics.android.core']/interface[@name='PinningInfoProvider']/method[@name='getKeyStorePassword' and count(parameter)=0]"
			[Register ("getKeyStorePassword", "()Ljava/lang/String;", "GetGetKeyStorePasswordHandler:CrashlyticsSdk.Core.Bindings.IPinningInfoProviderInvoker, CrashlyticsSdk.Core.Bindings")]
			get;
		}

		/// <summary>
		/// The JNI signature returns java.io.InputStream, which the binding exposes as a
		/// System.IO.Stream.
		/// </summary>
		Stream KeyStoreStream {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.crashlytics.android.core']/interface[@name='PinningInfoProvider']/method[@name='getKeyStoreStream' and count(parameter)=0]"
			[Register ("getKeyStoreStream", "()Ljava/io/InputStream;", "GetGetKeyStoreStreamHandler:CrashlyticsSdk.Core.Bindings.IPinningInfoProviderInvoker, CrashlyticsSdk.Core.Bindings")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.crashlytics.android.core']/interface[@name='PinningInfoProvider']/method[@name='getPins' and count(parameter)=0]"
		[Register ("getPins", "()[Ljava/lang/String;", "GetGetPinsHandler:CrashlyticsSdk.Core.Bindings.IPinningInfoProviderInvoker, CrashlyticsSdk.Core.Bindings")]
		string[] GetPins ();
	}
}
