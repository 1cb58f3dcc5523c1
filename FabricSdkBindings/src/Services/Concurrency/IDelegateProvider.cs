/*
 * Binds a Java interface with one getter whose Java return type is a Dependency, which the managed
 * side types only as Java.Lang.Object.
 */
using System;
using FabricSdk.Bindings.Services.Common;
using Java.Lang;

namespace FabricSdk.Bindings.Services.Concurrency
{
    [global::Android.Runtime.Register("io/fabric/sdk/android/services/concurrency/DelegateProvider", "", "FabricSdk.Bindings.Services.Concurrency.IDelegateProviderInvoker")]
    public partial interface IDelegateProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable
    {
        Java.Lang.Object Delegate
        {
            // This attribute records the Java bound on T: it must be a Dependency of Task and also
            // a PriorityProvider and a Task. The managed Object type does not enforce that bound,
            // so callers must check or cast the result themselves.
            [global::Android.Runtime.Register("getDelegate", "()Lio/fabric/sdk/android/services/concurrency/Dependency;", "GetGetDelegateHandler:FabricSdk.Bindings.Services.Concurrency.IDelegateProviderInvoker, FabricSdk.Bindings")]
            [global::Java.Interop.JavaTypeParameters(new string[] { "T extends io.fabric.sdk.android.services.concurrency.Dependency<io.fabric.sdk.android.services.concurrency.Task> & io.fabric.sdk.android.services.concurrency.PriorityProvider & io.fabric.sdk.android.services.concurrency.Task" })]
            get;
        }

    }
}
