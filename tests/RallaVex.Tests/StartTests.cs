/*
 * Checks what a start sets up: the main screen, the idle notification, the database upgrade to
 * version 2 from the alter_1.txt asset, crash reporting in each activity and the Java-to-managed
 * mapping of the binding types. The upgrade test edits the asset beside the app assembly and
 * restores it in finally, whatever happens, because later launches read the same file. The last
 * test uses SettingsData without a device, through a subclass built on a zero handle.
 */
using System;
using System.IO;
using System.Linq;
using CrashlyticsSdk.Bindings;
using FabricSdk.Bindings;
using FabricSdk.Bindings.Services.Settings;
using RallaVex.RallaVexDataBase;
using Xunit;

namespace RallaVex.Tests
{
    public class StartTests : AppTest
    {
        /// <summary>
        /// The upgrade script's path under Assets next to the app assembly; the upgrade test
        /// rewrites this copy.
        /// </summary>
        string AlterScript => Path.Combine(Path.GetDirectoryName(typeof(MainActivity).Assembly.Location), "Assets", "update1", "alter_1.txt");

        [Fact]
        public void StartShowsTheListAndUpgradesTheDatabase()
        {
            Launch();

            var screen = Device.Screen();
            Assert.Contains("viewPodcastList", screen);
            Assert.Contains("mainMenuBtn", screen);
            Assert.Contains("playerMenuButton", screen);
            Assert.Contains(Text(Resource.String.PodcastBack), Device.Toasts);
            Assert.Equal("www.rallavex.example   @rallavex", Device.NotificationText);
            using var db = Db();
            // A fresh start ends at database version 2, with the Saw column added to Podcast by
            // the script.
            Assert.Equal(2, db.Table<VersionTable>().Single().VersionDataBase);
            Assert.Contains(db.GetTableInfo("Podcast"), c => c.Name == "Saw");
        }

        [Fact]
        public void UpgradeRunsOnceAndStopsAtTheFirstBlankLine()
        {
            var script = File.ReadAllText(AlterScript);
            try
            {
                // Doubling every newline puts a blank line after the first statement; the run then
                // adds Meat but not Saw, so nothing after the blank line ran.
                File.WriteAllText(AlterScript, script.Replace("\n", "\n\n", StringComparison.Ordinal));
                Launch();
                using (var db = Db())
                {
                    Assert.Contains(db.GetTableInfo("Podcast"), c => c.Name == "Meat");
                    Assert.DoesNotContain(db.GetTableInfo("Podcast"), c => c.Name == "Saw");
                }
                File.WriteAllText(AlterScript, script);

                // A second start on the same data must not run the script again (it would fail
                // on the column that is already there).
                Relaunch();
                using (var db = Db())
                {
                    // Saw is still missing after the relaunch with the full script restored, so
                    // the upgrade did not run a second time.
                    Assert.Equal(2, db.Table<VersionTable>().Single().VersionDataBase);
                    Assert.DoesNotContain(db.GetTableInfo("Podcast"), c => c.Name == "Saw");
                }
            }
            finally
            {
                File.WriteAllText(AlterScript, script);
            }
        }

        [Fact]
        public void EveryActivityStartsCrashReporting()
        {
            Launch();
            Menu("configBtn");
            Assert.True(Device.RunUntil(() => Device.TopActivity is ConfigActivity));

            // Each Crashlytics kit keeps the context it was started with; MainActivity and the
            // ConfigActivity now on top must both be among them.
            var contexts = Fabric.Singleton.Kits.OfType<Crashlytics>().Select(k => k.Context).ToList();
            Assert.Contains(contexts, c => c is MainActivity);
            Assert.Contains(Device.TopActivity, contexts);
        }

        [Fact]
        public void BindingPackagesAreRegisteredAtStart()
        {
            Launch();

            Assert.Equal(typeof(SettingsData), Java.Interop.TypeManager.GetJavaToManagedType("io/fabric/sdk/android/services/settings/SettingsData"));
            Assert.Equal(typeof(Fabric), Java.Interop.TypeManager.GetJavaToManagedType("io/fabric/sdk/android/Fabric"));
            Assert.Equal(typeof(CrashlyticsSdk.Core.Bindings.Models.SessionEventData), Java.Interop.TypeManager.GetJavaToManagedType("com/crashlytics/android/core/internal/models/SessionEventData"));
            // Listed, but no managed type of that name in the binding assembly.
            Assert.Null(Java.Interop.TypeManager.GetJavaToManagedType("io/fabric/sdk/android/services/common/QueueFile"));
            Assert.Null(Java.Interop.TypeManager.GetJavaToManagedType("com/crashlytics/android/core/CrashlyticsCore"));
            // Not listed at all.
            Assert.Null(Java.Interop.TypeManager.GetJavaToManagedType("io/fabric/sdk/android/services/settings/Unknown"));
        }

        class Settings : SettingsData
        {
            /// <summary>
            /// The base constructor takes a JNI handle; IntPtr.Zero with DoNotTransfer lets the
            /// test make instances for plain property checks.
            /// </summary>
            public Settings() : base(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer) { }
        }

        [Fact]
        public void SettingsDataKeepsItsFieldsAndExpires()
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var app = new AppSettingsData();
            var settings = new Settings { ExpiresAtMillis = now + 1000, CacheDuration = 3600, AppData = app };

            Assert.Equal(3600, settings.CacheDuration);
            Assert.Same(app, settings.AppData);
            Assert.Null(settings.BetaSettingsData);
            // CacheDuration is 0 when never set.
            Assert.Equal(0, new Settings().CacheDuration);
            // IsExpired compares ExpiresAtMillis with the time passed: expiry 1000 ms after now is
            // not expired, and 1 ms before now is.
            Assert.False(settings.IsExpired(now));
            settings.ExpiresAtMillis = now - 1;
            Assert.True(settings.IsExpired(now));
        }
    }
}
