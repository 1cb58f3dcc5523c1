// Stand-in for the Crashlytics Android SDK: the kit the activities start, and the session event
// model that the core binding names. Nothing is reported anywhere.
namespace CrashlyticsSdk.Bindings
{
    public class Crashlytics : FabricSdk.Bindings.Kit { }
}

namespace CrashlyticsSdk.Core.Bindings.Models
{
    public class SessionEventData : Java.Lang.Object { }
}
