/*
 * Tells the Android runtime how to find the managed binding type for a Java class in two
 * Crashlytics packages. RegisterPackages hands TypeManager parallel arrays of package prefixes and
 * lookup delegates. When a class in one of those packages is needed, its delegate builds that
 * package's name table on first use, and Lookup resolves the match to a Type.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	class __TypeRegistrations {

		/// <summary>
		/// Each entry is "javaName:managedName"; the field stays null until the first lookup in its
		/// package fills it.
		/// </summary>
		static string[] package_com_crashlytics_android_core_mappings;
		static string[] package_com_crashlytics_android_core_internal_models_mappings;

		/// <summary>
		/// The two arrays are matched by index, so the first prefix uses the first delegate;
		/// reordering one array without the other sends lookups to the wrong table.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{ "com/crashlytics/android/core", "com/crashlytics/android/core/internal/models" },
					new Converter<string, Type>[]{ lookup_com_crashlytics_android_core_package, lookup_com_crashlytics_android_core_internal_models_package }
			);
		}
		
		static Type Lookup (string[] mappings, string javaType)
		{
			var t  = TypeManager.LookupTypeMapping (mappings, javaType);
			// If the mapping lookup yields null, Lookup returns null instead of calling
			// Type.GetType.
			if (t == null)
				return null;
			// Type.GetType also returns null when the named managed type cannot be loaded.
			return Type.GetType (t);
		}
		
		static Type lookup_com_crashlytics_android_core_package (string klass)
		{
			// The table is built once, on the first class lookup in this package, and reused after
			// that.
			if (package_com_crashlytics_android_core_mappings == null) {
				package_com_crashlytics_android_core_mappings = new string[]{
					"com/crashlytics/android/core/BuildConfig:CrashlyticsSdk.Core.Bindings.BuildConfig",
					"com/crashlytics/android/core/CrashlyticsCore:CrashlyticsSdk.Core.Bindings.CrashlyticsCore",
					"com/crashlytics/android/core/CrashlyticsCore$Builder:CrashlyticsSdk.Core.Bindings.CrashlyticsCore/Builder",
					"com/crashlytics/android/core/CrashlyticsCore$NoOpListener:CrashlyticsSdk.Core.Bindings.CrashlyticsCore/NoOpListener",
					"com/crashlytics/android/core/CrashlyticsCore$OptInLatch:CrashlyticsSdk.Core.Bindings.CrashlyticsCore/OptInLatch",
					"com/crashlytics/android/core/CrashlyticsMissingDependencyException:CrashlyticsSdk.Core.Bindings.CrashlyticsMissingDependencyException",
					"com/crashlytics/android/core/CrashTest:CrashlyticsSdk.Core.Bindings.CrashTest",
					"com/crashlytics/android/core/UserMetaData:CrashlyticsSdk.Core.Bindings.UserMetaData",
				};
			}
			return Lookup (package_com_crashlytics_android_core_mappings, klass);
		}
		
		static Type lookup_com_crashlytics_android_core_internal_models_package (string klass)
		{
			if (package_com_crashlytics_android_core_internal_models_mappings == null) {
				package_com_crashlytics_android_core_internal_models_mappings = new string[]{
					"com/crashlytics/android/core/internal/models/BinaryImageData:CrashlyticsSdk.Core.Bindings.Models.BinaryImageData",
					"com/crashlytics/android/core/internal/models/CustomAttributeData:CrashlyticsSdk.Core.Bindings.Models.CustomAttributeData",
					"com/crashlytics/android/core/internal/models/DeviceData:CrashlyticsSdk.Core.Bindings.Models.DeviceData",
					"com/crashlytics/android/core/internal/models/SessionEventData:CrashlyticsSdk.Core.Bindings.Models.SessionEventData",
					"com/crashlytics/android/core/internal/models/SignalData:CrashlyticsSdk.Core.Bindings.Models.SignalData",
					"com/crashlytics/android/core/internal/models/ThreadData:CrashlyticsSdk.Core.Bindings.Models.ThreadData",
					"com/crashlytics/android/core/internal/models/ThreadData$FrameData:CrashlyticsSdk.Core.Bindings.Models.ThreadData/FrameData",
				};
			}
			return Lookup (package_com_crashlytics_android_core_internal_models_mappings, klass);
		}
	}
}
