/*
 * Wraps a Java class for .NET as a managed peer that can be sent through an Android Parcel. Each
 * member packs its arguments into JNI argument values and calls the Java member with the matching
 * name and signature through the static _members table, then converts the result back. Objects are
 * built either from three ints or from a Parcel. The Creator field and WriteToParcel let Android
 * write an instance out and rebuild it later. Every call is made nonvirtually, so it runs the Java
 * code declared on this class and skips any Java subclass override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Base {
    /// <summary>
    /// Binds this type to the named Java class. DoNotGenerateAcw=true stops the build from
    /// producing an Android callable wrapper, because the Java class already exists.
    /// </summary>
    [Android.Runtime.RegisterAttribute("com/yandex/mobile/ads/base/SizeInfo", DoNotGenerateAcw=true)]
    public class SizeInfo : global::Java.Lang.Object, global::Android.OS.IParcelable {
        /// <summary>
        /// Returns the JNI class handle held by _members. The new modifier hides the base class
        /// member of the same name.
        /// </summary>
        internal new static nint class_ref {
            get {
                // Goes through _members, so this only works once the static _members field has
                // been initialized.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// The runtime reads JniPeerMembers, ThresholdClass and ThresholdType to resolve member
        /// lookups against this Java class rather than against java.lang.Object.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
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

        /// <summary>
        /// The runtime calls this to wrap a Java object that already exists. The transfer value
        /// says whether this peer takes ownership of the reference.
        /// </summary>
        protected SizeInfo (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.yandex.mobile.ads.base']/class[@name='SizeInfo']/field[@name='CREATOR']"
        [Android.Runtime.Register ("CREATOR")]
#pragma warning disable CA1044
        public static global::Android.OS.IParcelableCreator Creator {
            // Each read fetches the static CREATOR field again and returns a fresh wrapper; no
            // value is cached.
            get {
                // TransferLocalRef gives the wrapper ownership of the local reference returned by
                // the field read.
                return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
#pragma warning restore CA1044

        // Constructors

        // Java constructor '.ctor.(III)V'.
        [global::Android.Runtime.RegisterAttribute (".ctor", "(III)V", "")]
        public unsafe SizeInfo (int p0, int p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already set, a Java object is already bound to this peer, so no
            // second Java instance is created.
            if (Handle != IntPtr.Zero)
                return;

            // The three slots must follow the (III)V signature order: p0, p1, then p2.
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue (p0);
            __args [1] = new JniArgumentValue (p1);
            __args [2] = new JniArgumentValue (p2);

            // StartCreateInstance allocates the Java object for the runtime type of this. A
            // managed subclass therefore gets an instance of its own Java class.
            var __r = _members.InstanceMethods.StartCreateInstance ("(III)V", ((object) this).GetType (), __args);

            // The handle has to be set before FinishCreateInstance, because that step runs the
            // Java constructor on the object bound to this peer.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

            _members.InstanceMethods.FinishCreateInstance ("(III)V", this, __args);
        }

        // Java constructor '.ctor.(Landroid/os/Parcel;)V'.
        [global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/os/Parcel;)V", "")]
        protected unsafe SizeInfo (global::Android.OS.Parcel p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same early return as the int constructor, for a peer that is already bound.
            if (Handle != IntPtr.Zero)
                return;

            // The finally block keeps p0 alive until the native call has finished using its raw
            // handle.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null Parcel is passed to the Java constructor as a Java null.
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Parcel;)V", ((object) this).GetType (), __args);

                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

                _members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Parcel;)V", this, __args);
            } finally {
                // Without KeepAlive, p0 could be collected, and its Java reference released, while
                // the call still needs it.
                global::System.GC.KeepAlive (p0);
            }
        }

        // Java methods

        // Java method 'a' with signature '(Landroid/content/Context;)I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("a", "(Landroid/content/Context;)I", "")]
        public unsafe int A (global::Android.Content.Context p0)
        {
            // Calls the Java method a nonvirtually and returns its int. A null Context is sent as
            // a Java null.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

                var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("a.(Landroid/content/Context;)I", this, __args);

                return __rm;
            } finally {
                global::System.GC.KeepAlive (p0);
            }
        }

        // Java method 'b' with signature '(Landroid/content/Context;)I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("b", "(Landroid/content/Context;)I", "")]
        public unsafe int B (global::Android.Content.Context p0)
        {
            // Same pattern as A, but calls the Java method b.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

                var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("b.(Landroid/content/Context;)I", this, __args);

                return __rm;
            } finally {
                global::System.GC.KeepAlive (p0);
            }
        }

        // Java method 'c' with signature '()I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("c", "()I", "")]
        public unsafe int C ()
        {
            // Calls the zero-argument Java overload of c, so the argument pointer is null.
            var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("c.()I", this, null);
            return __rm;
        }

        // Java method 'c' with signature '(Landroid/content/Context;)I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("c", "(Landroid/content/Context;)I", "")]
        public unsafe int C (global::Android.Content.Context p0)
        {
            // Calls the Java overload of c that takes a Context, not the zero-argument one above.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

                var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("c.(Landroid/content/Context;)I", this, __args);

                return __rm;
            } finally {
                global::System.GC.KeepAlive (p0);
            }
        }

        // Java method 'd' with signature '()I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("d", "()I", "")]
        public unsafe int D ()
        {
            // Calls the zero-argument Java overload of d.
            var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("d.()I", this, null);
            return __rm;
        }

        // Java method 'd' with signature '(Landroid/content/Context;)I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("d", "(Landroid/content/Context;)I", "")]
        public unsafe int D (global::Android.Content.Context p0)
        {
            // Calls the Java overload of d that takes a Context.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

                var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("d.(Landroid/content/Context;)I", this, __args);

                return __rm;
            } finally {
                global::System.GC.KeepAlive (p0);
            }
        }

        // Java method 'describeContents' with signature '()I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("describeContents", "()I", "")]
        public unsafe int DescribeContents ()
        {
            // Returns whatever the Java describeContents reports for this object's contents.
            var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("describeContents.()I", this, null);
            return __rm;
        }

        // Java method 'e' with signature '()I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("e", "()I", "")]
        public unsafe int E ()
        {
            // Calls the Java method e with no arguments and returns its int.
            var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("e.()I", this, null);
            return __rm;
        }

        // Java method 'equals' with signature '(Ljava/lang/Object;)Z' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("equals", "(Ljava/lang/Object;)Z", "")]
        public sealed override unsafe bool Equals (global::Java.Lang.Object p0)
        {
            // Equality is decided by the Java equals, not by managed reference equality. A null
            // argument is passed on as a Java null.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("equals.(Ljava/lang/Object;)Z", this, __args);

                return __rm;
            } finally {
                global::System.GC.KeepAlive (p0);
            }
        }

        // Java method 'hashCode' with signature '()I' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("hashCode", "()I", "")]
        public sealed override unsafe int GetHashCode ()
        {
            // Comes from the Java hashCode, so it stays consistent with the Equals override above.
            var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("hashCode.()I", this, null);

            return __rm;
        }

        // Java method 'toString' with signature '()Ljava/lang/String;' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("toString", "()Ljava/lang/String;", "")]
        public sealed override unsafe string ToString ()
        {
            // The Java call returns a local reference to a java.lang.String.
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("toString.()Ljava/lang/String;", this, null);

            // GetString turns the Java string into a .NET string. TransferLocalRef makes it take
            // over and release that local reference.
            return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Java method 'writeToParcel' with signature '(Landroid/os/Parcel;I)V' androidApiLevel='-1'
        [global::Android.Runtime.RegisterAttribute ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
        public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
        {
            // Only p0 needs KeepAlive here, because the flags value is passed as a plain int.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // The flags enum is cast to int to match the int parameter in the Java signature.
                __args [1] = new JniArgumentValue ((int) p1);

                // Writes this object into the Parcel on the Java side.
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
            } finally {
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// One shared table links the Java class name to this managed type. Every constructor,
        /// method, property and the Creator field use it for their JNI lookups.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/base/SizeInfo", typeof (SizeInfo));
    }
}
