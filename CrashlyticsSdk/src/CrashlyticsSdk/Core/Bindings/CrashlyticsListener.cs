using System;
using Android.Runtime;

namespace CrashlyticsSdk.Core.Bindings
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.crashlytics.android.core']/interface[@name='CrashlyticsListener']"
	[Register ("com/crashlytics/android/core/CrashlyticsListener", "", "CrashlyticsSdk.Core.Bindings.ICrashlyticsListenerInvoker")]
	public interface ICrashlyticsListener : IJavaObject, IDisposable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.crashlytics.android.core']/interface[@name='CrashlyticsListener']/method[@name='crashlyticsDidDetectCrashDuringPreviousExecution' and count(parameter)=0]"
		[Register ("crashlyticsDidDetectCrashDuringPreviousExecution", "()V", "GetCrashlyticsDidDetectCrashDuringPreviousExecutionHandler:CrashlyticsSdk.Core.Bindings.ICrashlyticsListenerInvoker, CrashlyticsSdk.Core.Bindings")]
		void CrashlyticsDidDetectCrashDuringPreviousExecution ();
	}
}
