/*
 * Binds a generic Java cache interface with type parameter T. Because T is erased, Get returns a
 * Java.Lang.Object that callers must convert to the type they expect, and its loader argument uses
 * the IValueLoader binding.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace FabricSdk.Bindings.Services.Cache
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.fabric.sdk.android.services.cache']/interface[@name='ValueCache']"
	[global::Android.Runtime.Register ("io/fabric/sdk/android/services/cache/ValueCache", "", "FabricSdk.Bindings.Services.Cache.IValueCacheInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface IValueCache : IJavaObject, IDisposable
	{

		// The second parameter is the IValueLoader binding, whose Load also returns an erased
		// Java.Lang.Object. The JNI signature binds this method to the Java get method that
		// returns java/lang/Object.
		[global::Android.Runtime.Register ("get", "(Landroid/content/Context;Lio/fabric/sdk/android/services/cache/ValueLoader;)Ljava/lang/Object;", "GetGet_Landroid_content_Context_Lio_fabric_sdk_android_services_cache_ValueLoader_Handler:FabricSdk.Bindings.Services.Cache.IValueCacheInvoker, FabricSdk.Bindings")]
		Java.Lang.Object Get (global::Android.Content.Context p0, global::FabricSdk.Bindings.Services.Cache.IValueLoader p1);

		// A void Java method with a single Context argument, so nothing comes back to say what was
		// invalidated.
		[global::Android.Runtime.Register ("invalidate", "(Landroid/content/Context;)V", "GetInvalidate_Landroid_content_Context_Handler:FabricSdk.Bindings.Services.Cache.IValueCacheInvoker, FabricSdk.Bindings")]
		void Invalidate (global::Android.Content.Context p0);
	}

}
