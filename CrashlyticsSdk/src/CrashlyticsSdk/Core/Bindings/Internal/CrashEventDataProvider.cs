/*
 * Declares the managed face of a Java interface from the Crashlytics core internal package, naming
 * the invoker type the binding uses to wrap Java objects that implement it.
 */
using System;
using Android.Runtime;

namespace CrashlyticsSdk.Core.Bindings.Internal
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.crashlytics.android.core.internal']/interface[@name='CrashEventDataProvider']"
	[Register ("com/crashlytics/android/core/internal/CrashEventDataProvider", "", "CrashlyticsSdk.Core.Bindings.Internal.ICrashEventDataProviderInvoker")]
	public interface ICrashEventDataProvider : IJavaObject, IDisposable
	{
		/// <summary>
		/// Read-only; the getter is bound to the Java getCrashEventData method, which takes no
		/// arguments and returns a SessionEventData model.
		/// </summary>
		CrashlyticsSdk.Core.Bindings.Models.SessionEventData CrashEventData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.crashlytics.android.core.internal']/interface[@name='CrashEventDataProvider']/method[@name='getCrashEventData' and count(parameter)=0]"
			[Register ("getCrashEventData", "()Lcom/crashlytics/android/core/internal/models/SessionEventData;", "GetGetCrashEventDataHandler:CrashlyticsSdk.Core.Bindings.Internal.ICrashEventDataProviderInvoker, CrashlyticsSdk.Core.Bindings")]
			get;
		}
	}
}
