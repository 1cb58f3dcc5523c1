/*
 * Binds a Java interface that exposes a millisecond count as a read-only long property backed by
 * getCurrentTimeMillis.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace FabricSdk.Bindings.Services.Common
{
    [Register("io/fabric/sdk/android/services/common/CurrentTimeProvider", "", "FabricSdk.Bindings.Services.Common.ICurrentTimeProviderInvoker")]
    public partial interface ICurrentTimeProvider : IJavaObject, IDisposable
    {
        long CurrentTimeMillis
        {
            // The J return type in the ()J signature maps to a managed long; there is no setter.
            [Register("getCurrentTimeMillis", "()J", "GetGetCurrentTimeMillisHandler:FabricSdk.Bindings.Services.Common.ICurrentTimeProviderInvoker, FabricSdk.Bindings")]
            get;
        }

    }

}
