/*
 * Binds a Java interface that returns a java.util.Map of string values keyed by the nested
 * IdManager.DeviceIdentifierType binding.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;

namespace FabricSdk.Bindings.Services.Common
{
    [Register("io/fabric/sdk/android/services/common/DeviceIdentifierProvider", "", "FabricSdk.Bindings.Services.Common.IDeviceIdentifierProviderInvoker")]
    public partial interface IDeviceIdentifierProvider : IJavaObject, IDisposable
    {
        /// <summary>
        /// Read-only. The Java Map from getDeviceIdentifiers is typed as a managed IDictionary, so
        /// keys must be DeviceIdentifierType values.
        /// </summary>
        IDictionary<IdManager.DeviceIdentifierType, string> DeviceIdentifiers
        {
            [Register("getDeviceIdentifiers", "()Ljava/util/Map;", "GetGetDeviceIdentifiersHandler:FabricSdk.Bindings.Services.Common.IDeviceIdentifierProviderInvoker, FabricSdk.Bindings")]
            get;
        }
    }

}
