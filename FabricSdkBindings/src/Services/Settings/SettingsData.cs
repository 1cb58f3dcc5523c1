/*
 * Wraps a Java settings object so managed code can read and write its nine instance fields, each
 * exposed as a property that goes through JNI. Every property looks up its JNI field ID the first
 * time it is used, keeps it in its own static field, and reuses it after that, while class_ref
 * finds and caches the Java class these lookups need. Object-valued getters hand the returned
 * local reference to a managed wrapper, and setters create a temporary local handle that they
 * always delete. The native callback at the end lets Java invoke IsExpired on the managed peer
 * through a delegate that is built once and then kept.
 */
using System;
using Android.Runtime;

namespace FabricSdk.Bindings.Services.Settings {
	[global::Android.Runtime.Register ("io/fabric/sdk/android/services/settings/SettingsData", DoNotGenerateAcw=true)]
	public partial class SettingsData : Java.Lang.Object {

		/// <summary>
		/// Zero means the field ID has not been looked up yet; once set, it is shared by every
		/// instance because field IDs belong to the class rather than to an object.
		/// </summary>
		static IntPtr analyticsSettingsData_jfieldId;

		[Register ("analyticsSettingsData")]
		public FabricSdk.Bindings.Services.Settings.AnalyticsSettingsData AnalyticsSettingsData {
			get {
				// The lookup is lazy, so class_ref and GetFieldID run only on first access. If two
				// threads race here, both get the same ID for the same field, so the second write
				// changes nothing.
				if (analyticsSettingsData_jfieldId == IntPtr.Zero)
					analyticsSettingsData_jfieldId = JNIEnv.GetFieldID (class_ref, "analyticsSettingsData", "Lio/fabric/sdk/android/services/settings/AnalyticsSettingsData;");
				// The third argument of GetFieldID is a JNI type descriptor: an object type is
				// written "L" followed by the slash-separated class path and ";", and it must
				// match the Java field exactly or the lookup fails.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, analyticsSettingsData_jfieldId);
				// TransferLocalRef makes the wrapper take over the local reference returned by
				// GetObjectField, so no separate DeleteLocalRef is needed in the getter.
				return global::Java.Lang.Object.GetObject<FabricSdk.Bindings.Services.Settings.AnalyticsSettingsData> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (analyticsSettingsData_jfieldId == IntPtr.Zero)
					analyticsSettingsData_jfieldId = JNIEnv.GetFieldID (class_ref, "analyticsSettingsData", "Lio/fabric/sdk/android/services/settings/AnalyticsSettingsData;");
				// SetField needs a raw JNI handle, so the managed wrapper is turned into a local
				// reference first.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, analyticsSettingsData_jfieldId, native_value);
				} finally {
					// The local reference is deleted in finally, so it is released even if
					// SetField throws; without this, repeated sets could fill the local reference
					// table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// These cached IDs follow the same first-use pattern as analyticsSettingsData_jfieldId,
		/// with one static per Java field.
		/// </summary>
		static IntPtr appData_jfieldId;

		[Register ("appData")]
		public FabricSdk.Bindings.Services.Settings.AppSettingsData AppData {
			get {
				if (appData_jfieldId == IntPtr.Zero)
					appData_jfieldId = JNIEnv.GetFieldID (class_ref, "appData", "Lio/fabric/sdk/android/services/settings/AppSettingsData;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, appData_jfieldId);
				return global::Java.Lang.Object.GetObject<FabricSdk.Bindings.Services.Settings.AppSettingsData> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (appData_jfieldId == IntPtr.Zero)
					appData_jfieldId = JNIEnv.GetFieldID (class_ref, "appData", "Lio/fabric/sdk/android/services/settings/AppSettingsData;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, appData_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr betaSettingsData_jfieldId;

		[Register ("betaSettingsData")]
		public FabricSdk.Bindings.Services.Settings.BetaSettingsData BetaSettingsData {
			get {
				if (betaSettingsData_jfieldId == IntPtr.Zero)
					betaSettingsData_jfieldId = JNIEnv.GetFieldID (class_ref, "betaSettingsData", "Lio/fabric/sdk/android/services/settings/BetaSettingsData;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, betaSettingsData_jfieldId);
				return global::Java.Lang.Object.GetObject<FabricSdk.Bindings.Services.Settings.BetaSettingsData> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (betaSettingsData_jfieldId == IntPtr.Zero)
					betaSettingsData_jfieldId = JNIEnv.GetFieldID (class_ref, "betaSettingsData", "Lio/fabric/sdk/android/services/settings/BetaSettingsData;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, betaSettingsData_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr cacheDuration_jfieldId;

		[Register ("cacheDuration")]
		public int CacheDuration {
			get {
				// The descriptor "I" is the JNI code for a Java int, so this property maps
				// straight to a C# int with no wrapping.
				if (cacheDuration_jfieldId == IntPtr.Zero)
					cacheDuration_jfieldId = JNIEnv.GetFieldID (class_ref, "cacheDuration", "I");
				return JNIEnv.GetIntField (Handle, cacheDuration_jfieldId);
			}
			// Primitive values are passed by value to SetField, so no local reference is created
			// and nothing needs to be deleted.
			set {
				if (cacheDuration_jfieldId == IntPtr.Zero)
					cacheDuration_jfieldId = JNIEnv.GetFieldID (class_ref, "cacheDuration", "I");
				try {
					JNIEnv.SetField (Handle, cacheDuration_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr expiresAtMillis_jfieldId;

		[Register ("expiresAtMillis")]
		public long ExpiresAtMillis {
			get {
				// "J" is the JNI descriptor for a Java long, which matches the 64-bit C# long of
				// this property.
				if (expiresAtMillis_jfieldId == IntPtr.Zero)
					expiresAtMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "expiresAtMillis", "J");
				return JNIEnv.GetLongField (Handle, expiresAtMillis_jfieldId);
			}
			set {
				if (expiresAtMillis_jfieldId == IntPtr.Zero)
					expiresAtMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "expiresAtMillis", "J");
				try {
					JNIEnv.SetField (Handle, expiresAtMillis_jfieldId, value);
				} finally {
				}
			}
		}

		static IntPtr featuresData_jfieldId;

		[Register ("featuresData")]
		public FabricSdk.Bindings.Services.Settings.FeaturesSettingsData FeaturesData {
			get {
				if (featuresData_jfieldId == IntPtr.Zero)
					featuresData_jfieldId = JNIEnv.GetFieldID (class_ref, "featuresData", "Lio/fabric/sdk/android/services/settings/FeaturesSettingsData;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, featuresData_jfieldId);
				return global::Java.Lang.Object.GetObject<FabricSdk.Bindings.Services.Settings.FeaturesSettingsData> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (featuresData_jfieldId == IntPtr.Zero)
					featuresData_jfieldId = JNIEnv.GetFieldID (class_ref, "featuresData", "Lio/fabric/sdk/android/services/settings/FeaturesSettingsData;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, featuresData_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr promptData_jfieldId;

		[Register ("promptData")]
		public FabricSdk.Bindings.Services.Settings.PromptSettingsData PromptData {
			get {
				if (promptData_jfieldId == IntPtr.Zero)
					promptData_jfieldId = JNIEnv.GetFieldID (class_ref, "promptData", "Lio/fabric/sdk/android/services/settings/PromptSettingsData;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, promptData_jfieldId);
				return global::Java.Lang.Object.GetObject<FabricSdk.Bindings.Services.Settings.PromptSettingsData> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (promptData_jfieldId == IntPtr.Zero)
					promptData_jfieldId = JNIEnv.GetFieldID (class_ref, "promptData", "Lio/fabric/sdk/android/services/settings/PromptSettingsData;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, promptData_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr sessionData_jfieldId;

		[Register ("sessionData")]
		public FabricSdk.Bindings.Services.Settings.SessionSettingsData SessionData {
			get {
				if (sessionData_jfieldId == IntPtr.Zero)
					sessionData_jfieldId = JNIEnv.GetFieldID (class_ref, "sessionData", "Lio/fabric/sdk/android/services/settings/SessionSettingsData;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, sessionData_jfieldId);
				return global::Java.Lang.Object.GetObject<FabricSdk.Bindings.Services.Settings.SessionSettingsData> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (sessionData_jfieldId == IntPtr.Zero)
					sessionData_jfieldId = JNIEnv.GetFieldID (class_ref, "sessionData", "Lio/fabric/sdk/android/services/settings/SessionSettingsData;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sessionData_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr settingsVersion_jfieldId;

		[Register ("settingsVersion")]
		public int SettingsVersion {
			get {
				if (settingsVersion_jfieldId == IntPtr.Zero)
					settingsVersion_jfieldId = JNIEnv.GetFieldID (class_ref, "settingsVersion", "I");
				return JNIEnv.GetIntField (Handle, settingsVersion_jfieldId);
			}
			set {
				if (settingsVersion_jfieldId == IntPtr.Zero)
					settingsVersion_jfieldId = JNIEnv.GetFieldID (class_ref, "settingsVersion", "I");
				try {
					JNIEnv.SetField (Handle, settingsVersion_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the global class reference once FindClass has filled it in through the ref
		/// parameter.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Every field-ID lookup above depends on this class reference, so it must resolve before
		/// any property can work.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("io/fabric/sdk/android/services/settings/SettingsData", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java.Lang.Object compares these values with the runtime type to decide whether a call
		/// comes from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SettingsData); }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped; transfer says whether the wrapper takes
		/// ownership of javaReference.
		/// </summary>
		protected SettingsData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_JLio_fabric_sdk_android_services_settings_AppSettingsData_Lio_fabric_sdk_android_services_settings_SessionSettingsData_Lio_fabric_sdk_android_services_settings_PromptSettingsData_Lio_fabric_sdk_android_services_settings_FeaturesSettingsData_Lio_fabric_sdk_android_services_settings_AnalyticsSettingsData_Lio_fabric_sdk_android_services_settings_BetaSettingsData_II;

		/// <summary>
		/// The delegate is stored in a static field so it stays reachable for as long as native
		/// code may call it.
		/// </summary>
		static Delegate cb_isExpired_J;
		static IntPtr id_isExpired_J;
		#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate only on the first request, wrapping n_IsExpired_J with
		/// JNINativeWrapper.CreateDelegate, and returns the cached instance after that.
		/// </summary>
		static Delegate GetIsExpired_JHandler ()
		{
			if (cb_isExpired_J == null)
				cb_isExpired_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_IsExpired_J);
			return cb_isExpired_J;
		}

		/// <summary>
		/// Entry point for calls from Java: p0 is the long argument, and the result goes back to
		/// Java as its boolean return.
		/// </summary>
		static bool n_IsExpired_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			// DoNotTransfer is used because native__this belongs to the calling JNI frame, so the
			// wrapper must not release it.
			FabricSdk.Bindings.Services.Settings.SettingsData __this = global::Java.Lang.Object.GetObject<FabricSdk.Bindings.Services.Settings.SettingsData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsExpired (p0);
		}
		#pragma warning restore 0169
	}
}
