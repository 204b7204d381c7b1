/*
 * Wraps a Java ad-request configuration object and the builder that makes it, through JNI. The
 * builder's only constructor takes an ad unit id string, and its setters take the same kinds of
 * values as the request builder: strings, a string list, a string map, a Location and an AdTheme.
 * Each setter marshals its value, calls the Java setter on the builder's handle and wraps the
 * builder the Java method returns, so calls chain until Build. The managed AdRequestConfiguration
 * has no members beyond JNI plumbing, so callers hold it as a handle to the Java object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/AdRequestConfiguration", DoNotGenerateAcw=true)]
	public sealed class AdRequestConfiguration : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for the Java configuration class, read from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies this class's member table to the base Java.Lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Base-class hook returning the Java class handle this binding covers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Base-class hook returning the managed type registered in _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference the runtime already holds; Builder.Build reaches this when it
		/// wraps its result.
		/// </summary>
		internal AdRequestConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static member cache tied to the Java configuration class name.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/yandex/mobile/ads/common/AdRequestConfiguration", typeof (AdRequestConfiguration));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']"
		[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/AdRequestConfiguration$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Handle for the nested Java builder class named with "$" in its JNI name.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Builder members resolve against this nested class's table, not the outer one.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor the runtime uses for Builder references returned by the
			/// setters.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Separate member cache for the nested builder class.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/yandex/mobile/ads/common/AdRequestConfiguration$Builder", typeof (Builder));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/constructor[@name='AdRequestConfiguration.Builder' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe Builder (string? adUnitId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when a Java object is already attached, so no second Java builder
				// is made.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The ad unit id is turned into a Java string local reference before construction
				// starts.
				IntPtr native_adUnitId = JNIEnv.NewString (adUnitId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// One argument slot for the single String constructor parameter.
					__args [0] = new JniArgumentValue (native_adUnitId);
					// JNI signature of the Java constructor taking one String.
					const string __id = "(Ljava/lang/String;)V";
					// Starts creating the Java object with the runtime type and the id argument.
					var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// Attaches the new Java object to this wrapper before construction is
					// finished.
					SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					// Finishes the constructor call with the same signature and arguments; it
					// depends on the handle set just before.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Releases the id string even when construction throws.
					JNIEnv.DeleteLocalRef (native_adUnitId);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/yandex/mobile/ads/common/AdRequestConfiguration;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration? Build ()
			{
				// Method id for build with no parameters, returning the configuration class.
				const string __id = "build.()Lcom/yandex/mobile/ads/common/AdRequestConfiguration;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned configuration through its internal constructor and takes over
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='setAge' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAge", "(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder? SetAge (string? age)
			{
				// Converts age to a Java string for the call; released in finally.
				IntPtr native_age = JNIEnv.NewString (age);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_age);
					// The signature's return type is this nested builder class, which is what the
					// wrapped result below is cast to.
					const string __id = "setAge.(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the string reference on every path out of the method.
					JNIEnv.DeleteLocalRef (native_age);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='setBiddingData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setBiddingData", "(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder? SetBiddingData (string? biddingData)
			{
				// Bidding data crosses as a Java string local reference.
				IntPtr native_biddingData = JNIEnv.NewString (biddingData);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_biddingData);
					const string __id = "setBiddingData.(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the bidding data string reference after the call.
					JNIEnv.DeleteLocalRef (native_biddingData);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='setContextQuery' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setContextQuery", "(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder? SetContextQuery (string? contextQuery)
			{
				// Context query follows the same string marshalling.
				IntPtr native_contextQuery = JNIEnv.NewString (contextQuery);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_contextQuery);
					const string __id = "setContextQuery.(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_contextQuery);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='setContextTags' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("setContextTags", "(Ljava/util/List;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder? SetContextTags (global::System.Collections.Generic.IList<string?>? contextTags)
			{
				// Builds a Java list local reference from the managed list.
				IntPtr native_contextTags = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (contextTags);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_contextTags);
					const string __id = "setContextTags.(Ljava/util/List;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the list reference even if the Java setter throws.
					JNIEnv.DeleteLocalRef (native_contextTags);
					// Keeps the managed list reachable until after the Java call.
					GC.KeepAlive (contextTags);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='setGender' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setGender", "(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder? SetGender (string? gender)
			{
				// Gender is marshalled the same way as age.
				IntPtr native_gender = JNIEnv.NewString (gender);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_gender);
					const string __id = "setGender.(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_gender);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='setLocation' and count(parameter)=1 and parameter[1][@type='android.location.Location']]"
			[Register ("setLocation", "(Landroid/location/Location;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder? SetLocation (global::Android.Locations.Location? location)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes a null Java reference for null, else the Location wrapper's own
					// handle, which is not deleted afterward.
					__args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
					const string __id = "setLocation.(Landroid/location/Location;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Holds the Location wrapper alive so its handle stays valid through the call.
					GC.KeepAlive (location);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='setParameters' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
			[Register ("setParameters", "(Ljava/util/Map;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder? SetParameters (global::System.Collections.Generic.IDictionary<string, string?>? parameters)
			{
				// Converts the dictionary into a Java Map local reference.
				IntPtr native_parameters = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (parameters);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_parameters);
					const string __id = "setParameters.(Ljava/util/Map;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the Map reference on every path.
					JNIEnv.DeleteLocalRef (native_parameters);
					// Keeps the managed dictionary alive until the call has returned.
					GC.KeepAlive (parameters);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequestConfiguration.Builder']/method[@name='setPreferredTheme' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.AdTheme']]"
			[Register ("setPreferredTheme", "(Lcom/yandex/mobile/ads/common/AdTheme;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder? SetPreferredTheme (global::Com.Yandex.Mobile.Ads.Common.AdTheme? preferredTheme)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null theme becomes a null Java reference; otherwise the theme wrapper's
					// handle is passed directly.
					__args [0] = new JniArgumentValue ((preferredTheme == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preferredTheme).Handle);
					const string __id = "setPreferredTheme.(Lcom/yandex/mobile/ads/common/AdTheme;)Lcom/yandex/mobile/ads/common/AdRequestConfiguration$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the theme wrapper alive across the Java call.
					GC.KeepAlive (preferredTheme);
				}
			}

		}
	}
}
