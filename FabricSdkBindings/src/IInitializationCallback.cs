/*
 * Binds a Java callback interface with type parameter T. Each Register attribute ties a member to
 * its Java name and JNI signature, and names the handler on the invoker type that carries calls
 * from Java into managed code.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace FabricSdk.Bindings
{
    [Register("io/fabric/sdk/android/InitializationCallback", "", "FabricSdk.Bindings.IInitializationCallbackInvoker")]
    [global::Java.Interop.JavaTypeParameters(new string[] { "T" })]
    public partial interface IInitializationCallback : IJavaObject, IDisposable
    {
        // The failure path takes a Java.Lang.Exception and returns nothing, matching the
        // (Ljava/lang/Exception;)V signature.
        [Register("failure", "(Ljava/lang/Exception;)V", "GetFailure_Ljava_lang_Exception_Handler:FabricSdk.Bindings.IInitializationCallbackInvoker, FabricSdk.Bindings")]
        void Failure(global::Java.Lang.Exception p0);

        // Because T is erased, the success value arrives as a plain Java.Lang.Object that the
        // implementer must convert.
        [Register("success", "(Ljava/lang/Object;)V", "GetSuccess_Ljava_lang_Object_Handler:FabricSdk.Bindings.IInitializationCallbackInvoker, FabricSdk.Bindings")]
        void Success(global::Java.Lang.Object p0);
    }

}
