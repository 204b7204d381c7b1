using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Base {
    [Android.Runtime.RegisterAttribute("com/yandex/mobile/ads/base/AdResultReceiver", DoNotGenerateAcw=true)]
    public sealed class AdResultReceiver : global::Android.OS.ResultReceiver {
        internal AdResultReceiver (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        internal static new nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override nint ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        // Constructors

        // Java constructor '.ctor.(Landroid/os/Handler;)V'.
        [global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/os/Handler;)V", "")]
        public unsafe AdResultReceiver (global::Android.OS.Handler p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Handler;)V", ((object) this).GetType (), __args);

                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

                _members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Handler;)V", this, __args);
            } finally {
                global::System.GC.KeepAlive (p0);
            }
        }

        // Java methods

        // Java method 'onReceiveResult' with signature '(ILandroid/os/Bundle;)V' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("onReceiveResult", "(ILandroid/os/Bundle;)V", "")]
        public unsafe void OnReceiveResult (int p0, global::Android.OS.Bundle p1)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (((global::Java.Lang.Object) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);

                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("onReceiveResult.(ILandroid/os/Bundle;)V", this, __args);
            } finally {
                global::System.GC.KeepAlive (p1);
            }
        }

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/base/AdResultReceiver", typeof (AdResultReceiver));
    }
}
