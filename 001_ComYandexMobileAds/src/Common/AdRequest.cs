/*
 * Exposes a Java ad-request object and its builder to managed code through JNI. A caller creates
 * AdRequest.Builder, chains setters that each marshal one managed value into a Java argument and
 * call the matching Java setter, then calls Build to get an AdRequest wrapper whose getters read
 * values back from the Java object. Each class resolves every Java method through its own static
 * _members table using a "name.signature" string, so those strings must match the Java class
 * exactly. Each call takes ownership of the local reference the Java method returns, and argument
 * references created here are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/AdRequest", DoNotGenerateAcw=true)]
	public sealed class AdRequest : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for the Java AdRequest class, taken from the static _members table
		/// instead of being looked up on every call.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and IntelliSense; hands the base Java.Lang.Object this class's
		/// member table, so inherited calls resolve against the AdRequest Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Base-class hook naming the Java class this binding maps to; it reads the same handle as
		/// class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Base-class hook naming the managed type registered for this Java class in _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a Java object; transfer decides
		/// whether this wrapper takes over that reference. The runtime uses it when a Java call
		/// returns an AdRequest, as Builder.Build does.
		/// </summary>
		internal AdRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static member cache for the Java class named by the string; every getter below resolves
		/// through it, so a wrong class name breaks every member at once.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/yandex/mobile/ads/common/AdRequest", typeof (AdRequest));

		/// <summary>
		/// Age is carried as a Java string, not a number; the getter passes no arguments (null) to
		/// the Java method.
		/// </summary>
		public unsafe string? Age {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']/method[@name='getAge' and count(parameter)=0]"
			[Register ("getAge", "()Ljava/lang/String;", "")]
			get {
				
				// The id is the method name plus its JNI signature, here no parameters and a
				// java.lang.String result; it is invoked on this wrapper's Java handle.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAge.()Ljava/lang/String;", this, null);
				// Converts the Java string to a managed string; TransferLocalRef hands the local
				// reference to the conversion, so repeated reads do not build up local references.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Like every getter here, nothing is cached on the managed side: each read crosses JNI and
		/// queries the Java object again.
		/// </summary>
		public unsafe string? BiddingData {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']/method[@name='getBiddingData' and count(parameter)=0]"
			[Register ("getBiddingData", "()Ljava/lang/String;", "")]
			get {
				
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getBiddingData.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? ContextQuery {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']/method[@name='getContextQuery' and count(parameter)=0]"
			[Register ("getContextQuery", "()Ljava/lang/String;", "")]
			get {
				
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getContextQuery.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// The JNI signature names only java.util.List because Java generics are erased; the string
		/// element type comes from this binding.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<string?>? ContextTags {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']/method[@name='getContextTags' and count(parameter)=0]"
			[Register ("getContextTags", "()Ljava/util/List;", "")]
			get {
				
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getContextTags.()Ljava/util/List;", this, null);
				// Wraps the returned Java list handle as an IList<string> and takes ownership of
				// the local reference.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? Gender {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']/method[@name='getGender' and count(parameter)=0]"
			[Register ("getGender", "()Ljava/lang/String;", "")]
			get {
				
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getGender.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns an Android Location wrapper for the Java object the getter returns.
		/// </summary>
		public unsafe global::Android.Locations.Location? Location {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']/method[@name='getLocation' and count(parameter)=0]"
			[Register ("getLocation", "()Landroid/location/Location;", "")]
			get {
				
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getLocation.()Landroid/location/Location;", this, null);
				// GetObject finds or creates the managed wrapper for the returned handle and takes
				// over the local reference; a null Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java Map of strings exposed as a managed dictionary with nullable values.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string?>? Parameters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']/method[@name='getParameters' and count(parameter)=0]"
			[Register ("getParameters", "()Ljava/util/Map;", "")]
			get {
				
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getParameters.()Ljava/util/Map;", this, null);
				// Wraps the returned java.util.Map handle; TransferLocalRef gives the wrapper
				// ownership of the local reference.
				return global::Android.Runtime.JavaDictionary<string, string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Yandex.Mobile.Ads.Common.AdTheme? PreferredTheme {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest']/method[@name='getPreferredTheme' and count(parameter)=0]"
			[Register ("getPreferredTheme", "()Lcom/yandex/mobile/ads/common/AdTheme;", "")]
			get {
				
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPreferredTheme.()Lcom/yandex/mobile/ads/common/AdTheme;", this, null);
				// Same wrapping as Location, for the AdTheme object the Java getter returns.
				return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdTheme> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']"
		[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/AdRequest$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Handle of the nested Java builder class; the "$" in its JNI name is how Java binary
			/// names mark a nested class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives the base class the builder's own member table, not the outer AdRequest one.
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
			/// Used by the runtime to wrap Builder references returned from the Java setters below.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Separate member cache for the nested Java class; the builder's method ids only
			/// resolve against this table.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/yandex/mobile/ads/common/AdRequest$Builder", typeof (Builder));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/constructor[@name='AdRequest.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means a Java object is already bound to this wrapper, so no
				// second Java object is created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// JNI signature of the no-argument Java constructor.
				const string __id = "()V";
				// Starts creating the Java object, passing the wrapper's actual runtime type; null
				// means the constructor takes no arguments.
				var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Binds the new Java object to this wrapper before construction finishes, so
				// Handle is set when FinishCreateInstance runs.
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature; it must come after SetHandle,
				// which it relies on.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/yandex/mobile/ads/common/AdRequest;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest? Build ()
			{
				// Produces the AdRequest from whatever state the Java builder holds; the managed
				// builder keeps no copy of the values set.
				const string __id = "build.()Lcom/yandex/mobile/ads/common/AdRequest;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Wraps the returned Java object through the internal AdRequest constructor,
				// taking over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='setAge' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAge", "(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder? SetAge (string? age)
			{
				// Creates a Java string local reference from the managed value; it is deleted in
				// finally because the Java call may throw.
				IntPtr native_age = JNIEnv.NewString (age);
				try {
					// One JniArgumentValue per Java parameter, on the stack, so it needs no
					// freeing and lives only for this call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_age);
					const string __id = "setAge.(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the Builder the Java method returns, which is what lets setter calls
					// be chained.
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs on success and on exception; without it every setter call would leave a
					// local reference until the JNI frame ends.
					JNIEnv.DeleteLocalRef (native_age);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='setBiddingData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setBiddingData", "(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder? SetBiddingData (string? biddingData)
			{
				// Same string marshalling as SetAge: local reference in, deleted in finally.
				IntPtr native_biddingData = JNIEnv.NewString (biddingData);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_biddingData);
					const string __id = "setBiddingData.(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_biddingData);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='setContextQuery' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setContextQuery", "(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder? SetContextQuery (string? contextQuery)
			{
				// Creates the Java string for the context query; released in the finally below.
				IntPtr native_contextQuery = JNIEnv.NewString (contextQuery);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_contextQuery);
					const string __id = "setContextQuery.(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_contextQuery);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='setContextTags' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("setContextTags", "(Ljava/util/List;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder? SetContextTags (global::System.Collections.Generic.IList<string?>? contextTags)
			{
				// Converts the managed list into a Java list local reference for the duration of
				// the call.
				IntPtr native_contextTags = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (contextTags);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_contextTags);
					const string __id = "setContextTags.(Ljava/util/List;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the Java list reference whether or not the call succeeded.
					JNIEnv.DeleteLocalRef (native_contextTags);
					// Keeps the managed list reachable until the Java call has returned.
					GC.KeepAlive (contextTags);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='setGender' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setGender", "(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder? SetGender (string? gender)
			{
				// Gender follows the same string path as Age.
				IntPtr native_gender = JNIEnv.NewString (gender);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_gender);
					const string __id = "setGender.(Ljava/lang/String;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_gender);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='setLocation' and count(parameter)=1 and parameter[1][@type='android.location.Location']]"
			[Register ("setLocation", "(Landroid/location/Location;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder? SetLocation (global::Android.Locations.Location? location)
			{
				// No conversion is needed here, so the try only exists to run GC.KeepAlive.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null Location becomes a null Java reference; otherwise the wrapper's
					// existing handle is passed, so no local reference is created and none needs
					// deleting.
					__args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
					const string __id = "setLocation.(Landroid/location/Location;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the Location wrapper from being collected, and its handle released,
					// while the Java call may still use that handle.
					GC.KeepAlive (location);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='setParameters' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
			[Register ("setParameters", "(Ljava/util/Map;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder? SetParameters (global::System.Collections.Generic.IDictionary<string, string?>? parameters)
			{
				// Marshals the dictionary as a Java Map local reference; the nullable value type
				// differs only at compile time.
				IntPtr native_parameters = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (parameters);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_parameters);
					const string __id = "setParameters.(Ljava/util/Map;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_parameters);
					// Keeps the managed dictionary alive until the call ends, after its Java
					// reference has been deleted.
					GC.KeepAlive (parameters);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.common']/class[@name='AdRequest.Builder']/method[@name='setPreferredTheme' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.AdTheme']]"
			[Register ("setPreferredTheme", "(Lcom/yandex/mobile/ads/common/AdTheme;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;", "")]
			public unsafe global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder? SetPreferredTheme (global::Com.Yandex.Mobile.Ads.Common.AdTheme? preferredTheme)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same null-or-existing-handle rule as SetLocation, applied to the AdTheme
					// wrapper.
					__args [0] = new JniArgumentValue ((preferredTheme == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preferredTheme).Handle);
					const string __id = "setPreferredTheme.(Lcom/yandex/mobile/ads/common/AdTheme;)Lcom/yandex/mobile/ads/common/AdRequest$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the theme wrapper and its handle alive across the Java call.
					GC.KeepAlive (preferredTheme);
				}
			}

		}
	}
}
