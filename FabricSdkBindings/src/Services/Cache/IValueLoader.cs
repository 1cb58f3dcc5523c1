/*
 * Binds a generic Java loader interface whose single method produces a value from an Android
 * Context. Its type parameter T is erased, so managed code sees Java.Lang.Object.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace FabricSdk.Bindings.Services.Cache
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.fabric.sdk.android.services.cache']/interface[@name='ValueLoader']"
	[global::Android.Runtime.Register ("io/fabric/sdk/android/services/cache/ValueLoader", "", "FabricSdk.Bindings.Services.Cache.IValueLoaderInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface IValueLoader : IJavaObject, IDisposable
	{

		// IValueCache.Get takes a loader of this type as its second argument. Implementers return
		// a Java object, and callers cast it to the concrete T.
		[global::Android.Runtime.Register ("load", "(Landroid/content/Context;)Ljava/lang/Object;", "GetLoad_Landroid_content_Context_Handler:FabricSdk.Bindings.Services.Cache.IValueLoaderInvoker, FabricSdk.Bindings")]
		Java.Lang.Object Load (global::Android.Content.Context p0);
	}

}
