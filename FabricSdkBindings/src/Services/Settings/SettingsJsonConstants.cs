/*
 * Gives managed code the JSON key names and default values used by the Java settings-parsing
 * class, mostly as C# constants registered under their Java field names. Most names come in pairs:
 * a _KEY string naming a JSON entry and a _DEFAULT value of the matching type (bool, int or
 * string), and a few section keys such as "analytics", "app", "beta", "features", "prompt" and
 * "session" have no default. BetaUpdateEndpointDefault is the only value read from Java at
 * runtime, through a cached static field ID and the cached class reference. The constructor
 * creates a matching Java instance by a two-step JNI call unless a handle is already attached.
 */
using System;
using Android.Runtime;

namespace FabricSdk.Bindings.Services.Settings {
	[global::Android.Runtime.Register ("io/fabric/sdk/android/services/settings/SettingsJsonConstants", DoNotGenerateAcw=true)]
	public class SettingsJsonConstants : Java.Lang.Object {

		/// <summary>
		/// C# const values are copied into calling code when it is built, so changing one here
		/// requires rebuilding callers and has no effect on what Java code reads.
		/// </summary>
		[Register ("ANALYTICS_FLUSH_INTERVAL_SECS_DEFAULT")]
		public const int AnalyticsFlushIntervalSecsDefault = (int) 600;

		/// <summary>
		/// Key strings are the exact JSON property names and are matched case-sensitively, so
		/// "flush_interval_secs" and "Flush_Interval_Secs" would be different keys.
		/// </summary>
		[Register ("ANALYTICS_FLUSH_INTERVAL_SECS_KEY")]
		public const string AnalyticsFlushIntervalSecsKey = (string) "flush_interval_secs";

		[Register ("ANALYTICS_FLUSH_ON_BACKGROUND_DEFAULT")]
		public const bool AnalyticsFlushOnBackgroundDefault = (bool) true;

		[Register ("ANALYTICS_FLUSH_ON_BACKGROUND_KEY")]
		public const string AnalyticsFlushOnBackgroundKey = (string) "flush_on_background";

		/// <summary>
		/// This section key has no _DEFAULT partner, and the same is true for the other section
		/// keys such as app, beta, features, prompt and session.
		/// </summary>
		[Register ("ANALYTICS_KEY")]
		public const string AnalyticsKey = (string) "analytics";

		[Register ("ANALYTICS_MAX_BYTE_SIZE_PER_FILE_DEFAULT")]
		public const int AnalyticsMaxByteSizePerFileDefault = (int) 8000;

		[Register ("ANALYTICS_MAX_BYTE_SIZE_PER_FILE_KEY")]
		public const string AnalyticsMaxByteSizePerFileKey = (string) "max_byte_size_per_file";

		[Register ("ANALYTICS_MAX_FILE_COUNT_PER_SEND_DEFAULT")]
		public const int AnalyticsMaxFileCountPerSendDefault = (int) 1;

		[Register ("ANALYTICS_MAX_FILE_COUNT_PER_SEND_KEY")]
		public const string AnalyticsMaxFileCountPerSendKey = (string) "max_file_count_per_send";

		[Register ("ANALYTICS_MAX_PENDING_SEND_FILE_COUNT_DEFAULT")]
		public const int AnalyticsMaxPendingSendFileCountDefault = (int) 100;

		[Register ("ANALYTICS_MAX_PENDING_SEND_FILE_COUNT_KEY")]
		public const string AnalyticsMaxPendingSendFileCountKey = (string) "max_pending_send_file_count";

		[Register ("ANALYTICS_SAMPLING_RATE_DEFAULT")]
		public const int AnalyticsSamplingRateDefault = (int) 1;

		[Register ("ANALYTICS_SAMPLING_RATE_KEY")]
		public const string AnalyticsSamplingRateKey = (string) "sampling_rate";

		[Register ("ANALYTICS_TRACK_CUSTOM_EVENTS_DEFAULT")]
		public const bool AnalyticsTrackCustomEventsDefault = (bool) true;

		[Register ("ANALYTICS_TRACK_CUSTOM_EVENTS_KEY")]
		public const string AnalyticsTrackCustomEventsKey = (string) "track_custom_events";

		[Register ("ANALYTICS_TRACK_PREDEFINED_EVENTS_DEFAULT")]
		public const bool AnalyticsTrackPredefinedEventsDefault = (bool) true;

		[Register ("ANALYTICS_TRACK_PREDEFINED_EVENTS_KEY")]
		public const string AnalyticsTrackPredefinedEventsKey = (string) "track_predefined_events";

		[Register ("ANALYTICS_URL_DEFAULT")]
		public const string AnalyticsUrlDefault = (string) "https://e.crashlytics.com/spi/v2/events";

		/// <summary>
		/// AnalyticsUrlKey and AppUrlKey are both "url", so the value alone cannot tell them apart;
		/// which one applies depends on the JSON object being read.
		/// </summary>
		[Register ("ANALYTICS_URL_KEY")]
		public const string AnalyticsUrlKey = (string) "url";

		[Register ("APP_ICON_KEY")]
		public const string AppIconKey = (string) "icon";

		[Register ("APP_IDENTIFIER_KEY")]
		public const string AppIdentifierKey = (string) "identifier";

		[Register ("APP_KEY")]
		public const string AppKey = (string) "app";

		[Register ("APP_REPORTS_URL_KEY")]
		public const string AppReportsUrlKey = (string) "reports_url";

		[Register ("APP_STATUS_KEY")]
		public const string AppStatusKey = (string) "status";

		/// <summary>
		/// The bool defaults in this class are not all the same: this one and several others are
		/// false, while others such as AnalyticsFlushOnBackgroundDefault are true, so each default
		/// must be checked on its own.
		/// </summary>
		[Register ("APP_UPDATE_REQUIRED_DEFAULT")]
		public const bool AppUpdateRequiredDefault = (bool) false;

		[Register ("APP_UPDATE_REQUIRED_KEY")]
		public const string AppUpdateRequiredKey = (string) "update_required";

		[Register ("APP_URL_KEY")]
		public const string AppUrlKey = (string) "url";

		[Register ("BETA_KEY")]
		public const string BetaKey = (string) "beta";

		[Register ("BETA_UPDATE_ENDPOINT")]
		public const string BetaUpdateEndpoint = (string) "update_endpoint";

		/// <summary>
		/// Like the instance field IDs in SettingsData, this static field ID is looked up on first
		/// access and reused after that.
		/// </summary>
		static IntPtr BETA_UPDATE_ENDPOINT_DEFAULT_jfieldId;

		/// <summary>
		/// Unlike its neighbours, this is a get-only static property and not a const, so each read
		/// fetches the current value of the Java static field.
		/// </summary>
		[Register ("BETA_UPDATE_ENDPOINT_DEFAULT")]
		public static string BetaUpdateEndpointDefault {
			get {
				if (BETA_UPDATE_ENDPOINT_DEFAULT_jfieldId == IntPtr.Zero)
					BETA_UPDATE_ENDPOINT_DEFAULT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BETA_UPDATE_ENDPOINT_DEFAULT", "Ljava/lang/String;");
				// Static fields are read against the class reference rather than an object handle,
				// so no instance is needed.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BETA_UPDATE_ENDPOINT_DEFAULT_jfieldId);
				// GetString copies the Java string into a new managed string and, with
				// TransferLocalRef, takes over and releases the local reference.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("BETA_UPDATE_SUSPEND_DURATION")]
		public const string BetaUpdateSuspendDuration = (string) "update_suspend_duration";

		/// <summary>
		/// Stored as an int, while BetaUpdateSuspendDuration just above is the string key that
		/// names it.
		/// </summary>
		[Register ("BETA_UPDATE_SUSPEND_DURATION_DEFAULT")]
		public const int BetaUpdateSuspendDurationDefault = (int) 3600;

		[Register ("CACHE_DURATION_KEY")]
		public const string CacheDurationKey = (string) "cache_duration";

		/// <summary>
		/// Names the JSON entry for expiry; SettingsData keeps a related value as a long in its
		/// ExpiresAtMillis field.
		/// </summary>
		[Register ("EXPIRES_AT_KEY")]
		public const string ExpiresAtKey = (string) "expires_at";

		[Register ("FEATURES_COLLECT_ANALYTICS_DEFAULT")]
		public const bool FeaturesCollectAnalyticsDefault = (bool) false;

		[Register ("FEATURES_COLLECT_ANALYTICS_KEY")]
		public const string FeaturesCollectAnalyticsKey = (string) "collect_analytics";

		[Register ("FEATURES_COLLECT_LOGGED_EXCEPTIONS_DEFAULT")]
		public const bool FeaturesCollectLoggedExceptionsDefault = (bool) true;

		[Register ("FEATURES_COLLECT_LOGGED_EXCEPTIONS_KEY")]
		public const string FeaturesCollectLoggedExceptionsKey = (string) "collect_logged_exceptions";

		[Register ("FEATURES_COLLECT_REPORTS_DEFAULT")]
		public const bool FeaturesCollectReportsDefault = (bool) true;

		[Register ("FEATURES_COLLECT_REPORTS_KEY")]
		public const string FeaturesCollectReportsKey = (string) "collect_reports";

		[Register ("FEATURES_KEY")]
		public const string FeaturesKey = (string) "features";

		[Register ("FEATURES_PROMPT_ENABLED_DEFAULT")]
		public const bool FeaturesPromptEnabledDefault = (bool) false;

		[Register ("FEATURES_PROMPT_ENABLED_KEY")]
		public const string FeaturesPromptEnabledKey = (string) "prompt_enabled";

		[Register ("ICON_HASH_KEY")]
		public const string IconHashKey = (string) "hash";

		[Register ("ICON_HEIGHT_KEY")]
		public const string IconHeightKey = (string) "height";

		[Register ("ICON_PRERENDERED_KEY")]
		public const string IconPrerenderedKey = (string) "prerendered";

		[Register ("ICON_WIDTH_KEY")]
		public const string IconWidthKey = (string) "width";

		[Register ("PROMPT_ALWAYS_SEND_BUTTON_TITLE_DEFAULT")]
		public const string PromptAlwaysSendButtonTitleDefault = (string) "Always Send";

		[Register ("PROMPT_ALWAYS_SEND_BUTTON_TITLE_KEY")]
		public const string PromptAlwaysSendButtonTitleKey = (string) "always_send_button_title";

		[Register ("PROMPT_CANCEL_BUTTON_TITLE_DEFAULT")]
		public const string PromptCancelButtonTitleDefault = (string) "Don't Send";

		[Register ("PROMPT_CANCEL_BUTTON_TITLE_KEY")]
		public const string PromptCancelButtonTitleKey = (string) "cancel_button_title";

		[Register ("PROMPT_KEY")]
		public const string PromptKey = (string) "prompt";

		/// <summary>
		/// Default prompt strings are user-facing text, so editing them changes what a user may see
		/// only in code that falls back on these C# copies.
		/// </summary>
		[Register ("PROMPT_MESSAGE_DEFAULT")]
		public const string PromptMessageDefault = (string) "Looks like we crashed! Please help us fix the problem by sending a crash report.";

		[Register ("PROMPT_MESSAGE_KEY")]
		public const string PromptMessageKey = (string) "message";

		[Register ("PROMPT_SEND_BUTTON_TITLE_DEFAULT")]
		public const string PromptSendButtonTitleDefault = (string) "Send";

		[Register ("PROMPT_SEND_BUTTON_TITLE_KEY")]
		public const string PromptSendButtonTitleKey = (string) "send_button_title";

		[Register ("PROMPT_SHOW_ALWAYS_SEND_BUTTON_DEFAULT")]
		public const bool PromptShowAlwaysSendButtonDefault = (bool) true;

		[Register ("PROMPT_SHOW_ALWAYS_SEND_BUTTON_KEY")]
		public const string PromptShowAlwaysSendButtonKey = (string) "show_always_send_button";

		[Register ("PROMPT_SHOW_CANCEL_BUTTON_DEFAULT")]
		public const bool PromptShowCancelButtonDefault = (bool) true;

		[Register ("PROMPT_SHOW_CANCEL_BUTTON_KEY")]
		public const string PromptShowCancelButtonKey = (string) "show_cancel_button";

		[Register ("PROMPT_TITLE_DEFAULT")]
		public const string PromptTitleDefault = (string) "Send Crash Report?";

		[Register ("PROMPT_TITLE_KEY")]
		public const string PromptTitleKey = (string) "title";

		[Register ("SESSION_KEY")]
		public const string SessionKey = (string) "session";

		/// <summary>
		/// 3600 also appears as BetaUpdateSuspendDurationDefault; the two are separate constants,
		/// so changing one does not change the other.
		/// </summary>
		[Register ("SETTINGS_CACHE_DURATION_DEFAULT")]
		public const int SettingsCacheDurationDefault = (int) 3600;

		/// <summary>
		/// The int defaults of this group take the same type as the setting their _KEY string
		/// names.
		/// </summary>
		[Register ("SETTINGS_IDENTIFIER_MASK_DEFAULT")]
		public const int SettingsIdentifierMaskDefault = (int) 255;

		[Register ("SETTINGS_IDENTIFIER_MASK_KEY")]
		public const string SettingsIdentifierMaskKey = (string) "identifier_mask";

		[Register ("SETTINGS_LOG_BUFFER_SIZE_DEFAULT")]
		public const int SettingsLogBufferSizeDefault = (int) 64000;

		[Register ("SETTINGS_LOG_BUFFER_SIZE_KEY")]
		public const string SettingsLogBufferSizeKey = (string) "log_buffer_size";

		[Register ("SETTINGS_MAX_CHAINED_EXCEPTION_DEPTH_DEFAULT")]
		public const int SettingsMaxChainedExceptionDepthDefault = (int) 8;

		[Register ("SETTINGS_MAX_CHAINED_EXCEPTION_DEPTH_KEY")]
		public const string SettingsMaxChainedExceptionDepthKey = (string) "max_chained_exception_depth";

		[Register ("SETTINGS_MAX_CUSTOM_EXCEPTION_EVENTS_DEFAULT")]
		public const int SettingsMaxCustomExceptionEventsDefault = (int) 64;

		[Register ("SETTINGS_MAX_CUSTOM_EXCEPTION_EVENTS_KEY")]
		public const string SettingsMaxCustomExceptionEventsKey = (string) "max_custom_exception_events";

		[Register ("SETTINGS_MAX_CUSTOM_KEY_VALUE_PAIRS_DEFAULT")]
		public const int SettingsMaxCustomKeyValuePairsDefault = (int) 64;

		[Register ("SETTINGS_MAX_CUSTOM_KEY_VALUE_PAIRS_KEY")]
		public const string SettingsMaxCustomKeyValuePairsKey = (string) "max_custom_key_value_pairs";

		[Register ("SETTINGS_SEND_SESSION_WITHOUT_CRASH_DEFAULT")]
		public const bool SettingsSendSessionWithoutCrashDefault = (bool) false;

		[Register ("SETTINGS_SEND_SESSION_WITHOUT_CRASH_KEY")]
		public const string SettingsSendSessionWithoutCrashKey = (string) "send_session_without_crash";

		/// <summary>
		/// Despite its name, this is the string key "settings_version", not a number; the numeric
		/// default is the separate SettingsVersionDefault.
		/// </summary>
		[Register ("SETTINGS_VERSION")]
		public const string SettingsVersion = (string) "settings_version";

		[Register ("SETTINGS_VERSION_DEFAULT")]
		public const int SettingsVersionDefault = (int) 0;

		/// <summary>
		/// Filled in by FindClass on the first use of class_ref and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("io/fabric/sdk/android/services/settings/SettingsJsonConstants", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this lets the base class tell when the runtime type is a
		/// managed subclass of SettingsJsonConstants.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SettingsJsonConstants); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer decides who owns
		/// javaReference.
		/// </summary>
		protected SettingsJsonConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the JNI ID of the no-argument Java constructor, looked up only on the path that
		/// creates a plain SettingsJsonConstants.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.fabric.sdk.android.services.settings']/class[@name='SettingsJsonConstants']/constructor[@name='SettingsJsonConstants' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SettingsJsonConstants ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the Java object exists and this wrapper is its
			// peer, so creating a second instance is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs its own Java peer type, so the instance is created from
				// GetType() rather than from this class's constructor ID.
				if (GetType () != typeof (SettingsJsonConstants)) {
					// StartCreateInstance only allocates the Java object; SetHandle with
					// TransferLocalRef hands the returned local reference over to this wrapper.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs only here, after the handle has been set, because
					// FinishCreateInstance works on Handle.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is looked up once; the signature "()V" means no parameters
				// and a void return.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// This completes the two-step creation for the exact class in the same order as
				// the subclass path: allocate, attach the handle, then run "<init>".
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

	}
}
