/*
 * Lets the runtime find the managed type that stands for a Java class in any of nine Java
 * packages. RegisterPackages hands TypeManager a list of package names paired by position with
 * lookup delegates, so a class in one of those packages can be resolved by calling the matching
 * delegate with the class name. Each delegate builds its package's mapping table on first use and
 * caches it in a static field. It then passes that table and the class name to Lookup, which asks
 * TypeManager for the mapped type name and loads it with Type.GetType. RegisterPackages has to run
 * before any lookup can be routed here.
 */
using System;
using Android.Runtime;

namespace Java.Interop {

	/// <summary>
	/// Static-only helper with no instance state; each table, once built, is shared for the rest of
	/// the process.
	/// </summary>
	internal class __TypeRegistrations {

		/// <summary>
		/// Per-package mapping tables, each null until its delegate first runs and then reused on
		/// every later call. Entries have the form "javaClass:ManagedType", with slash-separated
		/// Java names on the left.
		/// </summary>
		static string[] package_io_fabric_sdk_android_mappings;
		static string[] package_io_fabric_sdk_android_services_cache_mappings;
		static string[] package_io_fabric_sdk_android_services_common_mappings;
		static string[] package_io_fabric_sdk_android_services_concurrency_mappings;
		static string[] package_io_fabric_sdk_android_services_concurrency_internal_mappings;
		static string[] package_io_fabric_sdk_android_services_events_mappings;
		static string[] package_io_fabric_sdk_android_services_network_mappings;
		static string[] package_io_fabric_sdk_android_services_persistence_mappings;
		static string[] package_io_fabric_sdk_android_services_settings_mappings;

		/// <summary>
		/// The two arrays passed below are parallel, so the Nth package name is served by the Nth
		/// delegate. Reordering or extending one array without the other would route classes to the
		/// wrong table.
		/// </summary>
		public static void RegisterPackages ()
		{
			// Package names use the slash-separated JNI form, the same form as the left side of
			// every mapping entry.
			TypeManager.RegisterPackages (
					new string[]{
						"io/fabric/sdk/android",
						"io/fabric/sdk/android/services/cache",
						"io/fabric/sdk/android/services/common",
						"io/fabric/sdk/android/services/concurrency",
						"io/fabric/sdk/android/services/concurrency/internal",
						"io/fabric/sdk/android/services/events",
						"io/fabric/sdk/android/services/network",
						"io/fabric/sdk/android/services/persistence",
						"io/fabric/sdk/android/services/settings",
					},
					new Converter<string, Type>[]{
						lookup_io_fabric_sdk_android_package,
						lookup_io_fabric_sdk_android_services_cache_package,
						lookup_io_fabric_sdk_android_services_common_package,
						lookup_io_fabric_sdk_android_services_concurrency_package,
						lookup_io_fabric_sdk_android_services_concurrency_internal_package,
						lookup_io_fabric_sdk_android_services_events_package,
						lookup_io_fabric_sdk_android_services_network_package,
						lookup_io_fabric_sdk_android_services_persistence_package,
						lookup_io_fabric_sdk_android_services_settings_package,
					});
		}

		/// <summary>
		/// Shared by all nine delegates: it turns a package table and a Java class name into a
		/// managed Type, or null when the name has no entry.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// Looks up javaType among the colon-separated entries of the given table; a null
			// result means no entry matched.
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			// A missing mapping short-circuits to null. Otherwise Type.GetType resolves the
			// managed name and returns null rather than throwing if it cannot find it.
			return type == null ? null : Type.GetType (type);
		}
		
		/// <summary>
		/// Serves the root package. For example, io/fabric/sdk/android/Fabric$Builder is looked up
		/// here; the $ marks a nested Java class, and it maps to the managed nested name
		/// Fabric/Builder.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_package (string klass)
		{
			// The table is built only on the first call; later calls skip straight to Lookup with
			// the cached array.
			if (package_io_fabric_sdk_android_mappings == null) {
				// Not every name maps one-to-one: InitializationCallback$1 and
				// InitializationCallback$Empty become the top-level names InitializationCallback1
				// and InitializationCallbackEmpty, not nested types.
				package_io_fabric_sdk_android_mappings = new string [] {
					"io/fabric/sdk/android/ActivityLifecycleManager:FabricSdk.Bindings.ActivityLifecycleManager",
					"io/fabric/sdk/android/ActivityLifecycleManager$ActivityLifecycleCallbacksWrapper:FabricSdk.Bindings.ActivityLifecycleManager/ActivityLifecycleCallbacksWrapper",
					"io/fabric/sdk/android/ActivityLifecycleManager$Callbacks:FabricSdk.Bindings.ActivityLifecycleManager/Callbacks",
					"io/fabric/sdk/android/BuildConfig:FabricSdk.Bindings.BuildConfig",
					"io/fabric/sdk/android/DefaultLogger:FabricSdk.Bindings.DefaultLogger",
					"io/fabric/sdk/android/Fabric:FabricSdk.Bindings.Fabric",
					"io/fabric/sdk/android/Fabric$Builder:FabricSdk.Bindings.Fabric/Builder",
					"io/fabric/sdk/android/InitializationCallback$1:FabricSdk.Bindings.InitializationCallback1",
					"io/fabric/sdk/android/InitializationCallback$Empty:FabricSdk.Bindings.InitializationCallbackEmpty",
					"io/fabric/sdk/android/InitializationException:FabricSdk.Bindings.InitializationException",
					"io/fabric/sdk/android/Kit:FabricSdk.Bindings.Kit",
					"io/fabric/sdk/android/KitInfo:FabricSdk.Bindings.KitInfo",
					"io/fabric/sdk/android/SilentLogger:FabricSdk.Bindings.SilentLogger",
				};
			}
			// A class in this package with no line in the table yields null from Lookup.
			return Lookup (package_io_fabric_sdk_android_mappings, klass);
		}

		/// <summary>
		/// Same lazy pattern for the cache package, whose table has two entries that keep their
		/// simple names under the Services.Cache namespace.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_services_cache_package (string klass)
		{
			if (package_io_fabric_sdk_android_services_cache_mappings == null) {
				package_io_fabric_sdk_android_services_cache_mappings = new string [] {
					"io/fabric/sdk/android/services/cache/AbstractValueCache:FabricSdk.Bindings.Services.Cache.AbstractValueCache",
					"io/fabric/sdk/android/services/cache/MemoryValueCache:FabricSdk.Bindings.Services.Cache.MemoryValueCache",
				};
			}
			return Lookup (package_io_fabric_sdk_android_services_cache_mappings, klass);
		}

		/// <summary>
		/// Java nested classes here turn into slash-separated managed names. For example,
		/// CommonUtils$Architecture maps to CommonUtils/Architecture and Crash$FatalException maps
		/// to Crash/FatalException.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_services_common_package (string klass)
		{
			if (package_io_fabric_sdk_android_services_common_mappings == null) {
				package_io_fabric_sdk_android_services_common_mappings = new string [] {
					"io/fabric/sdk/android/services/common/AbstractSpiCall:FabricSdk.Bindings.Services.Common.AbstractSpiCall",
					"io/fabric/sdk/android/services/common/ApiKey:FabricSdk.Bindings.Services.Common.ApiKey",
					"io/fabric/sdk/android/services/common/BackgroundPriorityRunnable:FabricSdk.Bindings.Services.Common.BackgroundPriorityRunnable",
					"io/fabric/sdk/android/services/common/CommonUtils:FabricSdk.Bindings.Services.Common.CommonUtils",
					"io/fabric/sdk/android/services/common/CommonUtils$Architecture:FabricSdk.Bindings.Services.Common.CommonUtils/Architecture",
					"io/fabric/sdk/android/services/common/Crash:FabricSdk.Bindings.Services.Common.Crash",
					"io/fabric/sdk/android/services/common/Crash$FatalException:FabricSdk.Bindings.Services.Common.Crash/FatalException",
					"io/fabric/sdk/android/services/common/Crash$LoggedException:FabricSdk.Bindings.Services.Common.Crash/LoggedException",
					"io/fabric/sdk/android/services/common/DeliveryMechanism:FabricSdk.Bindings.Services.Common.DeliveryMechanism",
					"io/fabric/sdk/android/services/common/ExecutorUtils:FabricSdk.Bindings.Services.Common.ExecutorUtils",
					"io/fabric/sdk/android/services/common/IdManager:FabricSdk.Bindings.Services.Common.IdManager",
					"io/fabric/sdk/android/services/common/IdManager$DeviceIdentifierType:FabricSdk.Bindings.Services.Common.IdManager/DeviceIdentifierType",
					"io/fabric/sdk/android/services/common/InstallerPackageNameProvider:FabricSdk.Bindings.Services.Common.InstallerPackageNameProvider",
					"io/fabric/sdk/android/services/common/QueueFile:FabricSdk.Bindings.Services.Common.QueueFile",
					"io/fabric/sdk/android/services/common/QueueFile$Element:FabricSdk.Bindings.Services.Common.QueueFile/Element",
					"io/fabric/sdk/android/services/common/QueueFile$ElementInputStream:FabricSdk.Bindings.Services.Common.QueueFile/ElementInputStream",
					"io/fabric/sdk/android/services/common/ResponseParser:FabricSdk.Bindings.Services.Common.ResponseParser",
					"io/fabric/sdk/android/services/common/SafeToast:FabricSdk.Bindings.Services.Common.SafeToast",
					"io/fabric/sdk/android/services/common/SystemCurrentTimeProvider:FabricSdk.Bindings.Services.Common.SystemCurrentTimeProvider",
					"io/fabric/sdk/android/services/common/TimingMetric:FabricSdk.Bindings.Services.Common.TimingMetric",
				};
			}
			return Lookup (package_io_fabric_sdk_android_services_common_mappings, klass);
		}

		/// <summary>
		/// Classes under services/concurrency/internal do not appear in this table; they have their
		/// own package name and delegate, registered separately.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_services_concurrency_package (string klass)
		{
			if (package_io_fabric_sdk_android_services_concurrency_mappings == null) {
				// Nested types such as AsyncTask$Status and
				// PriorityThreadPoolExecutor$PriorityThreadFactory follow the same $-to-slash rule
				// as the other tables.
				package_io_fabric_sdk_android_services_concurrency_mappings = new string [] {
					"io/fabric/sdk/android/services/concurrency/AsyncTask:FabricSdk.Bindings.Services.Concurrency.AsyncTask",
					"io/fabric/sdk/android/services/concurrency/AsyncTask$AsyncTaskResult:FabricSdk.Bindings.Services.Concurrency.AsyncTask/AsyncTaskResult",
					"io/fabric/sdk/android/services/concurrency/AsyncTask$InternalHandler:FabricSdk.Bindings.Services.Concurrency.AsyncTask/InternalHandler",
					"io/fabric/sdk/android/services/concurrency/AsyncTask$Status:FabricSdk.Bindings.Services.Concurrency.AsyncTask/Status",
					"io/fabric/sdk/android/services/concurrency/AsyncTask$WorkerRunnable:FabricSdk.Bindings.Services.Concurrency.AsyncTask/WorkerRunnable",
					"io/fabric/sdk/android/services/concurrency/DependencyPriorityBlockingQueue:FabricSdk.Bindings.Services.Concurrency.DependencyPriorityBlockingQueue",
					"io/fabric/sdk/android/services/concurrency/Priority:FabricSdk.Bindings.Services.Concurrency.Priority",
					"io/fabric/sdk/android/services/concurrency/PriorityAsyncTask:FabricSdk.Bindings.Services.Concurrency.PriorityAsyncTask",
					"io/fabric/sdk/android/services/concurrency/PriorityAsyncTask$ProxyExecutor:FabricSdk.Bindings.Services.Concurrency.PriorityAsyncTask/ProxyExecutor",
					"io/fabric/sdk/android/services/concurrency/PriorityCallable:FabricSdk.Bindings.Services.Concurrency.PriorityCallable",
					"io/fabric/sdk/android/services/concurrency/PriorityFutureTask:FabricSdk.Bindings.Services.Concurrency.PriorityFutureTask",
					"io/fabric/sdk/android/services/concurrency/PriorityRunnable:FabricSdk.Bindings.Services.Concurrency.PriorityRunnable",
					"io/fabric/sdk/android/services/concurrency/PriorityTask:FabricSdk.Bindings.Services.Concurrency.PriorityTask",
					"io/fabric/sdk/android/services/concurrency/PriorityThreadPoolExecutor:FabricSdk.Bindings.Services.Concurrency.PriorityThreadPoolExecutor",
					"io/fabric/sdk/android/services/concurrency/PriorityThreadPoolExecutor$PriorityThreadFactory:FabricSdk.Bindings.Services.Concurrency.PriorityThreadPoolExecutor/PriorityThreadFactory",
					"io/fabric/sdk/android/services/concurrency/UnmetDependencyException:FabricSdk.Bindings.Services.Concurrency.UnmetDependencyException",
				};
			}
			return Lookup (package_io_fabric_sdk_android_services_concurrency_mappings, klass);
		}

		/// <summary>
		/// Internal concurrency classes gain an Internal namespace segment; for example,
		/// .../internal/RetryState maps to
		/// FabricSdk.Bindings.Services.Concurrency.Internal.RetryState.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_services_concurrency_internal_package (string klass)
		{
			if (package_io_fabric_sdk_android_services_concurrency_internal_mappings == null) {
				package_io_fabric_sdk_android_services_concurrency_internal_mappings = new string [] {
					"io/fabric/sdk/android/services/concurrency/internal/AbstractFuture:FabricSdk.Bindings.Services.Concurrency.Internal.AbstractFuture",
					"io/fabric/sdk/android/services/concurrency/internal/AbstractFuture$Sync:FabricSdk.Bindings.Services.Concurrency.Internal.AbstractFuture/Sync",
					"io/fabric/sdk/android/services/concurrency/internal/DefaultRetryPolicy:FabricSdk.Bindings.Services.Concurrency.Internal.DefaultRetryPolicy",
					"io/fabric/sdk/android/services/concurrency/internal/ExponentialBackoff:FabricSdk.Bindings.Services.Concurrency.Internal.ExponentialBackoff",
					"io/fabric/sdk/android/services/concurrency/internal/RetryState:FabricSdk.Bindings.Services.Concurrency.Internal.RetryState",
					"io/fabric/sdk/android/services/concurrency/internal/RetryThreadPoolExecutor:FabricSdk.Bindings.Services.Concurrency.Internal.RetryThreadPoolExecutor",
				};
			}
			return Lookup (package_io_fabric_sdk_android_services_concurrency_internal_mappings, klass);
		}

		/// <summary>
		/// EventsFilesManager$FileWithTimestamp is the only nested class in this table, and it maps
		/// to EventsFilesManager/FileWithTimestamp.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_services_events_package (string klass)
		{
			if (package_io_fabric_sdk_android_services_events_mappings == null) {
				package_io_fabric_sdk_android_services_events_mappings = new string [] {
					"io/fabric/sdk/android/services/events/DisabledEventsStrategy:FabricSdk.Bindings.Services.Events.DisabledEventsStrategy",
					"io/fabric/sdk/android/services/events/EnabledEventsStrategy:FabricSdk.Bindings.Services.Events.EnabledEventsStrategy",
					"io/fabric/sdk/android/services/events/EventsFilesManager:FabricSdk.Bindings.Services.Events.EventsFilesManager",
					"io/fabric/sdk/android/services/events/EventsFilesManager$FileWithTimestamp:FabricSdk.Bindings.Services.Events.EventsFilesManager/FileWithTimestamp",
					"io/fabric/sdk/android/services/events/EventsHandler:FabricSdk.Bindings.Services.Events.EventsHandler",
					"io/fabric/sdk/android/services/events/GZIPQueueFileEventStorage:FabricSdk.Bindings.Services.Events.GZIPQueueFileEventStorage",
					"io/fabric/sdk/android/services/events/QueueFileEventStorage:FabricSdk.Bindings.Services.Events.QueueFileEventStorage",
					"io/fabric/sdk/android/services/events/TimeBasedFileRollOverRunnable:FabricSdk.Bindings.Services.Events.TimeBasedFileRollOverRunnable",
				};
			}
			return Lookup (package_io_fabric_sdk_android_services_events_mappings, klass);
		}

		/// <summary>
		/// The doubly nested Java name HttpRequest$ConnectionFactory$1 maps to
		/// HttpRequest/ConnectionFactory1: the outer $ becomes a slash and the inner $1 is folded
		/// into the type name.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_services_network_package (string klass)
		{
			if (package_io_fabric_sdk_android_services_network_mappings == null) {
				package_io_fabric_sdk_android_services_network_mappings = new string [] {
					"io/fabric/sdk/android/services/network/DefaultHttpRequestFactory:FabricSdk.Bindings.Services.Network.DefaultHttpRequestFactory",
					"io/fabric/sdk/android/services/network/HttpMethod:FabricSdk.Bindings.Services.Network.HttpMethod",
					"io/fabric/sdk/android/services/network/HttpRequest:FabricSdk.Bindings.Services.Network.HttpRequest",
					"io/fabric/sdk/android/services/network/HttpRequest$Base64:FabricSdk.Bindings.Services.Network.HttpRequest/Base64",
					"io/fabric/sdk/android/services/network/HttpRequest$CloseOperation:FabricSdk.Bindings.Services.Network.HttpRequest/CloseOperation",
					"io/fabric/sdk/android/services/network/HttpRequest$ConnectionFactory$1:FabricSdk.Bindings.Services.Network.HttpRequest/ConnectionFactory1",
					"io/fabric/sdk/android/services/network/HttpRequest$FlushOperation:FabricSdk.Bindings.Services.Network.HttpRequest/FlushOperation",
					"io/fabric/sdk/android/services/network/HttpRequest$HttpRequestException:FabricSdk.Bindings.Services.Network.HttpRequest/HttpRequestException",
					"io/fabric/sdk/android/services/network/HttpRequest$Operation:FabricSdk.Bindings.Services.Network.HttpRequest/Operation",
					"io/fabric/sdk/android/services/network/HttpRequest$RequestOutputStream:FabricSdk.Bindings.Services.Network.HttpRequest/RequestOutputStream",
					"io/fabric/sdk/android/services/network/NetworkUtils:FabricSdk.Bindings.Services.Network.NetworkUtils",
					"io/fabric/sdk/android/services/network/UrlUtils:FabricSdk.Bindings.Services.Network.UrlUtils",
				};
			}
			return Lookup (package_io_fabric_sdk_android_services_network_mappings, klass);
		}

		/// <summary>
		/// Three entries, each mapped to the same simple name under the Services.Persistence
		/// namespace.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_services_persistence_package (string klass)
		{
			if (package_io_fabric_sdk_android_services_persistence_mappings == null) {
				package_io_fabric_sdk_android_services_persistence_mappings = new string [] {
					"io/fabric/sdk/android/services/persistence/FileStoreImpl:FabricSdk.Bindings.Services.Persistence.FileStoreImpl",
					"io/fabric/sdk/android/services/persistence/PreferenceStoreImpl:FabricSdk.Bindings.Services.Persistence.PreferenceStoreImpl",
					"io/fabric/sdk/android/services/persistence/PreferenceStoreStrategy:FabricSdk.Bindings.Services.Persistence.PreferenceStoreStrategy",
				};
			}
			return Lookup (package_io_fabric_sdk_android_services_persistence_mappings, klass);
		}

		/// <summary>
		/// Here the Java class name changes on the managed side: .../settings/Settings maps to
		/// FabricSettings, and its nested Settings$LazyHolder maps to FabricSettings/LazyHolder.
		/// </summary>
		static Type lookup_io_fabric_sdk_android_services_settings_package (string klass)
		{
			if (package_io_fabric_sdk_android_services_settings_mappings == null) {
				package_io_fabric_sdk_android_services_settings_mappings = new string [] {
					"io/fabric/sdk/android/services/settings/AbstractAppSpiCall:FabricSdk.Bindings.Services.Settings.AbstractAppSpiCall",
					"io/fabric/sdk/android/services/settings/AnalyticsSettingsData:FabricSdk.Bindings.Services.Settings.AnalyticsSettingsData",
					"io/fabric/sdk/android/services/settings/AppIconSettingsData:FabricSdk.Bindings.Services.Settings.AppIconSettingsData",
					"io/fabric/sdk/android/services/settings/AppRequestData:FabricSdk.Bindings.Services.Settings.AppRequestData",
					"io/fabric/sdk/android/services/settings/AppSettingsData:FabricSdk.Bindings.Services.Settings.AppSettingsData",
					"io/fabric/sdk/android/services/settings/BetaSettingsData:FabricSdk.Bindings.Services.Settings.BetaSettingsData",
					"io/fabric/sdk/android/services/settings/CreateAppSpiCall:FabricSdk.Bindings.Services.Settings.CreateAppSpiCall",
					"io/fabric/sdk/android/services/settings/FeaturesSettingsData:FabricSdk.Bindings.Services.Settings.FeaturesSettingsData",
					"io/fabric/sdk/android/services/settings/IconRequest:FabricSdk.Bindings.Services.Settings.IconRequest",
					"io/fabric/sdk/android/services/settings/PromptSettingsData:FabricSdk.Bindings.Services.Settings.PromptSettingsData",
					"io/fabric/sdk/android/services/settings/SessionSettingsData:FabricSdk.Bindings.Services.Settings.SessionSettingsData",
					"io/fabric/sdk/android/services/settings/Settings:FabricSdk.Bindings.Services.Settings.FabricSettings",
					"io/fabric/sdk/android/services/settings/Settings$LazyHolder:FabricSdk.Bindings.Services.Settings.FabricSettings/LazyHolder",
					"io/fabric/sdk/android/services/settings/SettingsCacheBehavior:FabricSdk.Bindings.Services.Settings.SettingsCacheBehavior",
					"io/fabric/sdk/android/services/settings/SettingsData:FabricSdk.Bindings.Services.Settings.SettingsData",
					"io/fabric/sdk/android/services/settings/SettingsJsonConstants:FabricSdk.Bindings.Services.Settings.SettingsJsonConstants",
					"io/fabric/sdk/android/services/settings/SettingsRequest:FabricSdk.Bindings.Services.Settings.SettingsRequest",
					"io/fabric/sdk/android/services/settings/UpdateAppSpiCall:FabricSdk.Bindings.Services.Settings.UpdateAppSpiCall",
				};
			}
			return Lookup (package_io_fabric_sdk_android_services_settings_mappings, klass);
		}
	}
}
