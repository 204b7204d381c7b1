/*
 * Exposes a Java native-ad view binder class and its nested Builder to managed code as thin JNI
 * wrappers. A caller constructs a Builder around a NativeAdView and calls setters. Each setter
 * passes one Android view's JNI handle to the matching Java setter and wraps the Builder that Java
 * returns. Build then returns a NativeAdViewBinder wrapping the Java result. Each type routes
 * every call through its own JniPeerMembers cache, which resolves methods from "name.descriptor"
 * strings, so each string must match the Java signature exactly. Apart from each wrapper's JNI
 * handle, no managed state is kept, and all builder state lives in the Java object.
 */
using Android.Runtime;
using Java.Interop;
using System.ComponentModel;
using System.Diagnostics;
using System;
using Android.Widget;
using Com.Yandex.Mobile.Ads.Nativeads;

namespace Com.Yandex.Mobile.Ads.Nativeads;

/// <summary>
/// Maps this type to the existing Java class; DoNotGenerateAcw stops a Java callable wrapper from
/// being generated, because the Java class already exists and is only being wrapped.
/// </summary>
[Register("com/yandex/mobile/ads/nativeads/NativeAdViewBinder", DoNotGenerateAcw = true)]
public sealed class NativeAdViewBinder : Java.Lang.Object
{
    /// <summary>
    /// Caches the JNI class and method lookups for this Java class. The name uses the
    /// slash-separated form JNI expects, and the type argument links the Java class back to this
    /// managed type when peers are created.
    /// </summary>
    private static readonly JniPeerMembers _members = new XAPeerMembers("com/yandex/mobile/ads/nativeads/NativeAdViewBinder", typeof(NativeAdViewBinder));

    /// <summary>
    /// Raw JNI class handle read from the cached peer type; _members owns it, so callers must not
    /// delete it.
    /// </summary>
    internal static nint class_ref => _members.JniPeerType.PeerReference.Handle;

    /// <summary>
    /// Gives the base class this type's member cache, so inherited Java.Lang.Object operations
    /// resolve against the binder class rather than java.lang.Object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override JniPeerMembers JniPeerMembers => _members;

    /// <summary>
    /// Together with ThresholdType, reports to the binding base which Java class and managed type
    /// this wrapper was generated for.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Type ThresholdType => _members.ManagedPeerType;

    /// <summary>
    /// Wraps an existing Java reference, for example the one Builder.Build receives from Java. The
    /// transfer argument says whether the wrapper takes over that reference or copies it.
    /// </summary>
    internal NativeAdViewBinder(nint javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// The nested Java class is written with a '$' separator in its JNI name. It keeps its own
    /// member cache, separate from the outer type's, because method IDs are looked up per Java
    /// class.
    /// </summary>
    [Register("com/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder", DoNotGenerateAcw = true)]
    public sealed class Builder : Java.Lang.Object
    {
        /// <summary>
        /// Must stay in the '$' form; the dotted Java source name would not resolve through JNI.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder", typeof(Builder));

        internal static nint class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used when a Java call such as a setter returns a Builder reference that needs a managed
        /// wrapper.
        /// </summary>
        internal Builder(nint javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The descriptor ends in V because Java constructors return void, and its single parameter
        /// must match the NativeAdView argument below.
        /// </summary>
        [Register(".ctor", "(Lcom/yandex/mobile/ads/nativeads/NativeAdView;)V", "")]
        public unsafe Builder(NativeAdView nativeAdView)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle can already be present when this peer is being created from the Java side;
            // returning here keeps a second Java object from being allocated.
            if (Handle != IntPtr.Zero)
                return;

            const string signature = "(Lcom/yandex/mobile/ads/nativeads/NativeAdView;)V";
            try
            {
                // One argument slot on the stack is enough, because JNI reads the arguments only
                // during the calls inside this block.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null view becomes a zero handle, which reaches Java as null; the Java
                // constructor decides how to treat it.
                args[0] = new JniArgumentValue(nativeAdView == null ? IntPtr.Zero : nativeAdView.Handle);
                // Allocates the Java object without yet running its constructor, so the new handle
                // can be bound to this wrapper first.
                var instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                // TransferLocalRef lets the wrapper take over the fresh local reference as its own
                // longer-lived reference, so the local one is no longer used after this line.
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor with the same arguments. It comes after SetHandle, so
                // the object already has its managed peer when construction runs.
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Keeps the managed view wrapper reachable until the JNI calls finish, so its
                // handle cannot be released while Java is still reading it.
                GC.KeepAlive(nativeAdView);
            }
        }

        [Register("build", "()Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder;", "")]
        public unsafe NativeAdViewBinder Build()
        {
            // Build takes no arguments, so a null argument pointer is passed. The key string is
            // the method name, a dot, then the JNI descriptor, and the call dispatches virtually
            // on the Java object.
            var result = _members.InstanceMethods.InvokeAbstractObjectMethod("build.()Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder;", this, null);
            // Turns the returned local reference into a NativeAdViewBinder, either reusing an
            // existing wrapper for that Java object or creating one through the internal
            // constructor. TransferLocalRef means the local reference is consumed here.
            return GetObject<NativeAdViewBinder>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Every setter below repeats one pattern: pass one view's handle, call the Java setter,
        /// and wrap the Builder it returns. Chained calls use that returned value.
        /// </summary>
        [Register("setAgeView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetAgeView(TextView ageView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // Borrows the view's existing handle instead of creating a new reference, so
                // nothing needs deleting afterwards; null maps to a zero handle.
                args[0] = new JniArgumentValue(ageView == null ? IntPtr.Zero : ageView.Handle);
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setAgeView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                // Wraps whatever Builder reference the Java setter returns. If it is this same
                // Java object, the lookup yields the existing peer.
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // As in the constructor, the TextView wrapper must stay alive until the JNI call
                // has used its handle.
                GC.KeepAlive(ageView);
            }
        }

        [Register("setBodyView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetBodyView(TextView bodyView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(bodyView == null ? IntPtr.Zero : bodyView.Handle);
                // The descriptor names TextView, so the C# parameter type and the descriptor must
                // change together. If only one changes, the method lookup fails at run time.
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setBodyView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(bodyView);
            }
        }

        [Register("setCallToActionView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetCallToActionView(TextView callToActionView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(callToActionView == null ? IntPtr.Zero : callToActionView.Handle);
                // The descriptor's return type is the nested Builder class, which lets the Java
                // result be wrapped as a Builder.
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setCallToActionView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(callToActionView);
            }
        }

        [Register("setDomainView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetDomainView(TextView domainView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(domainView == null ? IntPtr.Zero : domainView.Handle);
                // Calling a setter again simply makes another Java call; which view the Java
                // builder keeps is decided on the Java side.
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setDomainView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(domainView);
            }
        }

        /// <summary>
        /// The image setters use an ImageView descriptor, and the ImageView parameter type has to
        /// stay in step with it.
        /// </summary>
        [Register("setFaviconView", "(Landroid/widget/ImageView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetFaviconView(ImageView faviconView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(faviconView == null ? IntPtr.Zero : faviconView.Handle);
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setFaviconView.(Landroid/widget/ImageView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(faviconView);
            }
        }

        [Register("setFeedbackView", "(Landroid/widget/ImageView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetFeedbackView(ImageView feedbackView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(feedbackView == null ? IntPtr.Zero : feedbackView.Handle);
                // Same pattern as the other image setters, passing the ImageView handle, or zero
                // for null.
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setFeedbackView.(Landroid/widget/ImageView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(feedbackView);
            }
        }

        [Register("setIconView", "(Landroid/widget/ImageView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetIconView(ImageView iconView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(iconView == null ? IntPtr.Zero : iconView.Handle);
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setIconView.(Landroid/widget/ImageView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(iconView);
            }
        }

        /// <summary>
        /// Takes the native-ads package's own MediaView type, whose JNI name sits in the same
        /// package as this builder.
        /// </summary>
        [Register("setMediaView", "(Lcom/yandex/mobile/ads/nativeads/MediaView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetMediaView(MediaView mediaView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(mediaView == null ? IntPtr.Zero : mediaView.Handle);
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setMediaView.(Lcom/yandex/mobile/ads/nativeads/MediaView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(mediaView);
            }
        }

        [Register("setPriceView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetPriceView(TextView priceView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(priceView == null ? IntPtr.Zero : priceView.Handle);
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setPriceView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(priceView);
            }
        }

        /// <summary>
        /// The Java parameter is a generic T bounded by View and Rating. JNI erases T to its first
        /// bound, which is why the descriptor shows android.view.View.
        /// </summary>
        [Register("setRatingView", "(Landroid/view/View;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        [global::Java.Interop.JavaTypeParameters(new string[] {
    "T extends android.view.View & com.yandex.mobile.ads.nativeads.Rating"
})]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetRatingView(Java.Lang.Object ratingView)
        {
            // Because C# cannot express both bounds, the parameter is typed only as
            // Java.Lang.Object, so nothing checks at compile time that the object is a View
            // implementing Rating. ToLocalJniHandle creates a fresh local reference, which is zero
            // for null.
            nint ratingHandle = JNIEnv.ToLocalJniHandle(ratingView);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(ratingHandle);
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setRatingView.(Landroid/view/View;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deletes the local reference created above on every path, including exceptions;
                // otherwise it would stay in the thread's JNI local reference table.
                JNIEnv.DeleteLocalRef(ratingHandle);
                // Keeps the rating object alive until after its reference has been deleted, so its
                // handle stays valid for the whole call.
                GC.KeepAlive(ratingView);
            }
        }

        [Register("setReviewCountView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetReviewCountView(TextView reviewCountView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(reviewCountView == null ? IntPtr.Zero : reviewCountView.Handle);
                // Like the text setters above, this one uses the TextView descriptor and borrows
                // the view's handle directly.
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setReviewCountView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(reviewCountView);
            }
        }

        [Register("setSponsoredView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetSponsoredView(TextView sponsoredView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(sponsoredView == null ? IntPtr.Zero : sponsoredView.Handle);
                // The returned Builder wrapper takes over the call's local reference through
                // TransferLocalRef.
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setSponsoredView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(sponsoredView);
            }
        }

        [Register("setTitleView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetTitleView(TextView titleView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(titleView == null ? IntPtr.Zero : titleView.Handle);
                // The title view goes through the same borrow, call and wrap steps as every other
                // TextView setter.
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setTitleView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(titleView);
            }
        }

        /// <summary>
        /// Setters may be called in any order and any number of times before Build; each call only
        /// forwards one view handle to Java.
        /// </summary>
        [Register("setWarningView", "(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Nativeads.NativeAdViewBinder.Builder SetWarningView(TextView warningView)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(warningView == null ? IntPtr.Zero : warningView.Handle);
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("setWarningView.(Landroid/widget/TextView;)Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder$Builder;", this, args);
                return GetObject<Builder>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the warning view reachable until the Java setter has returned, matching
                // every other setter.
                GC.KeepAlive(warningView);
            }
        }
    }
}
