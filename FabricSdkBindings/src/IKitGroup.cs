/*
 * Binds a Java interface that exposes one read-only collection of Kit objects through the Java
 * getKits method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;

namespace FabricSdk.Bindings
{
    [Register("io/fabric/sdk/android/KitGroup", "", "FabricSdk.Bindings.IKitGroupInvoker")]
    public partial interface IKitGroup : IJavaObject, IDisposable
    {
        ICollection<Kit> Kits
        {
            // The getter takes no arguments, and the java.util.Collection it returns is typed on
            // the managed side as ICollection<Kit>.
            [Register("getKits", "()Ljava/util/Collection;", "GetGetKitsHandler:FabricSdk.Bindings.IKitGroupInvoker, FabricSdk.Bindings")]
            get;
        }

    }

}
