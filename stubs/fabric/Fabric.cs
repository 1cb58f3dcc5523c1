// Stand-in for the Fabric Android SDK (io.fabric.sdk.android): only the members the project calls.
// Fabric.With records the kits it starts; crash reports go nowhere.
using System.Collections.Generic;
using Android.Content;

namespace FabricSdk.Bindings
{
    public abstract class Kit : Java.Lang.Object
    {
        public Context Context { get; internal set; }
    }

    public class Fabric : Java.Lang.Object
    {
        public static Fabric Singleton { get; private set; }

        public ICollection<Kit> Kits { get; } = new List<Kit>();

        public static Fabric With(Context context, params Kit[] kits)
        {
            Singleton = Singleton ?? new Fabric();
            foreach (var kit in kits)
            {
                kit.Context = context;
                Singleton.Kits.Add(kit);
            }
            return Singleton;
        }
    }
}

namespace FabricSdk.Bindings.Services.Common
{
    public class IdManager : Java.Lang.Object
    {
        public enum DeviceIdentifierType { WifiMacAddress, BluetoothMacAddress, FontToken, AndroidId, AndroidAdvertisingId, AndroidInstallationId }
    }
}

namespace FabricSdk.Bindings.Services.Settings
{
    // Peer classes that SettingsData's object fields hold.
    public class AnalyticsSettingsData : Java.Lang.Object { }
    public class AppSettingsData : Java.Lang.Object { }
    public class BetaSettingsData : Java.Lang.Object { }
    public class FeaturesSettingsData : Java.Lang.Object { }
    public class PromptSettingsData : Java.Lang.Object { }
    public class SessionSettingsData : Java.Lang.Object { }
}
