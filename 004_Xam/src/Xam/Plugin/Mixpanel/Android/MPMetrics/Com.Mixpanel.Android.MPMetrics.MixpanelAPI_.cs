/*
 * Binds the Java class com.mixpanel.android.mpmetrics.MixpanelAPI and its nested Group and People
 * interfaces to .NET through JNI. A call from .NET goes through a managed member that packs its
 * arguments into JNI values, invokes the Java method by name and signature through the shared
 * _members table, then wraps the returned handle. A call from Java into a managed subclass or
 * interface implementation enters through a static n_ callback, which wraps the raw handles and
 * forwards to the same virtual member. Each callback delegate is built once, on demand, by the
 * Get...Handler method that the member's Register attribute names. Local references created for
 * arguments are deleted after every call, and GC.KeepAlive keeps argument peers alive until Java
 * has returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Xam.Plugin.Mixpanel.Android.MPMetrics {

// Metadata.xml XPath class reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']"
[global::Android.Runtime.Register ("com/mixpanel/android/mpmetrics/MixpanelAPI", DoNotGenerateAcw=true)]
public class MixpanelAPI : global::Java.Lang.Object {

	/// <summary>
	/// Holds the Java VERSION field as a C# constant. C# copies const values into calling
	/// assemblies at compile time, so a caller keeps the value it was built with even if the bound
	/// Java library is swapped later.
	/// </summary>
	[Register ("VERSION")]
	public const  string Version = (string) "7.3.2";

	/// <summary>
	/// Returns the JNI class handle that _members resolves for
	/// com/mixpanel/android/mpmetrics/MixpanelAPI, the same handle ThresholdClass gives. Reading it
	/// forces the class lookup if it has not happened yet.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Gives the base Java.Lang.Object the member table for this Java class, which the base uses
	/// for its own Java calls. The two attributes only hide the member from debuggers and code
	/// completion.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Names the Java class this binding stands for. ThresholdClass and ThresholdType together let
	/// the runtime tell a plain wrapper from a managed subclass. For a subclass, a call that
	/// reaches this binding goes nonvirtually to the Java method, so an override that calls base
	/// does not loop back into itself.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Managed type paired with ThresholdClass. An object whose runtime type differs from this one
	/// is a managed subclass, and the invoke helpers route its calls as ThresholdClass describes.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps a Java object that already exists instead of creating one. transfer says whether the
	/// wrapper takes over the given reference (TransferLocalRef, TransferGlobalRef) or leaves it
	/// with the caller (DoNotTransfer). The class has no public constructor, so .NET code gets new
	/// Java instances from the GetInstance overloads.
	/// </summary>
	protected MixpanelAPI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Holds the callback delegate for getAnonymousId once GetGetAnonymousIdHandler has built it.
	/// It stays null until the runtime first asks for it, so a process that never subclasses
	/// MixpanelAPI never creates it.
	/// </summary>
	static Delegate cb_getAnonymousId;
#pragma warning disable 0169
	/// <summary>
	/// The runtime calls this by the name in the Register attribute when it registers native
	/// methods for the Java class behind a managed subclass. It builds the delegate the first time
	/// and returns the same instance afterwards. JNINativeWrapper.CreateDelegate wraps
	/// n_GetAnonymousId so that a managed exception becomes a pending Java exception instead of
	/// unwinding through native frames.
	/// </summary>
	static Delegate GetGetAnonymousIdHandler ()
	{
		if (cb_getAnonymousId == null)
			cb_getAnonymousId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAnonymousId);
		return cb_getAnonymousId;
	}

	/// <summary>
	/// Java enters here when getAnonymousId is called on a Java object backed by a managed
	/// subclass. native__this is a reference that Java still owns, so the peer is looked up with
	/// DoNotTransfer and not released. The virtual AnonymousId then runs the managed override.
	/// </summary>
	static IntPtr n_GetAnonymousId (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The string goes back as a new local reference that belongs to Java once the native
		// method returns. A null result becomes a zero handle, which Java reads as null.
		return JNIEnv.NewString (__this.AnonymousId);
	}
#pragma warning restore 0169

	/// <summary>
	/// Calls getAnonymousId through _members, keyed by method name and JNI signature. The result is
	/// a local reference that JNIEnv.GetString reads and then deletes because of TransferLocalRef,
	/// so the JNI local table does not grow. A Java null gives a null string.
	/// </summary>
	public virtual unsafe string AnonymousId {
		[Register ("getAnonymousId", "()Ljava/lang/String;", "GetGetAnonymousIdHandler")]
		get {
			const string __id = "getAnonymousId.()Ljava/lang/String;";
			// Passing null as the argument pointer is allowed because the signature
			// ()Ljava/lang/String; takes no parameters.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Holds the getDeviceInfo callback delegate, built lazily by GetGetDeviceInfoHandler, in the
	/// same way as the other cb_ fields.
	/// </summary>
	static Delegate cb_getDeviceInfo;
#pragma warning disable 0169
	/// <summary>
	/// Returns the one delegate for n_GetDeviceInfo, creating it on first request. Its
	/// Func&lt;IntPtr, IntPtr, IntPtr&gt; shape matches a JNI method with no arguments that returns
	/// an object: environment, receiver, result.
	/// </summary>
	static Delegate GetGetDeviceInfoHandler ()
	{
		if (cb_getDeviceInfo == null)
			cb_getDeviceInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceInfo);
		return cb_getDeviceInfo;
	}

	/// <summary>
	/// Callback for getDeviceInfo on a subclass-backed object. The managed override's dictionary is
	/// turned into a Java map handle for the return value. That local reference passes to Java when
	/// the callback returns, so it is not deleted here.
	/// </summary>
	static IntPtr n_GetDeviceInfo (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.DeviceInfo);
	}
#pragma warning restore 0169

	/// <summary>
	/// Reads getDeviceInfo and wraps the java.util.Map as IDictionary&lt;string, string&gt;.
	/// TransferLocalRef hands the returned local reference to the wrapper, so neither this code nor
	/// the caller deletes it. A Java null yields a null dictionary rather than an empty one.
	/// </summary>
	public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> DeviceInfo {
		[Register ("getDeviceInfo", "()Ljava/util/Map;", "GetGetDeviceInfoHandler")]
		get {
			const string __id = "getDeviceInfo.()Ljava/util/Map;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Holds the getDistinctId callback delegate, created on first request by
	/// GetGetDistinctIdHandler.
	/// </summary>
	static Delegate cb_getDistinctId;
#pragma warning disable 0169
	/// <summary>
	/// Creates the n_GetDistinctId delegate once. Later calls return the cached instance, so every
	/// registration shares one delegate.
	/// </summary>
	static Delegate GetGetDistinctIdHandler ()
	{
		if (cb_getDistinctId == null)
			cb_getDistinctId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDistinctId);
		return cb_getDistinctId;
	}

	/// <summary>
	/// Java enters here for getDistinctId on a subclass-backed object. The override's string is
	/// copied into a new Java string, and Java owns the resulting local reference after the return.
	/// </summary>
	static IntPtr n_GetDistinctId (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.DistinctId);
	}
#pragma warning restore 0169

	/// <summary>
	/// Calls the Java getDistinctId and converts its result. This is a separate call from
	/// IPeople.DistinctId, which reads the People object's own getter.
	/// </summary>
	public virtual unsafe string DistinctId {
		[Register ("getDistinctId", "()Ljava/lang/String;", "GetGetDistinctIdHandler")]
		get {
			const string __id = "getDistinctId.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Holds the getFlushBatchSize callback. The getter and the setter of FlushBatchSize each have
	/// their own cb_ field and handler, because each maps to its own Java method.
	/// </summary>
	static Delegate cb_getFlushBatchSize;
#pragma warning disable 0169
	static Delegate GetGetFlushBatchSizeHandler ()
	{
		// The delegate type Func<IntPtr, IntPtr, int> matches ()I. A jint crosses JNI as a plain
		// 32-bit value, so no handle conversion is involved.
		if (cb_getFlushBatchSize == null)
			cb_getFlushBatchSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFlushBatchSize);
		return cb_getFlushBatchSize;
	}

	/// <summary>
	/// Returns the override's int straight to Java. Only the receiver handle needs a lookup.
	/// </summary>
	static int n_GetFlushBatchSize (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.FlushBatchSize;
	}
#pragma warning restore 0169

	/// <summary>
	/// Holds the callback for setFlushBatchSize, the setter half of FlushBatchSize.
	/// </summary>
	static Delegate cb_setFlushBatchSize_I;
#pragma warning disable 0169
	/// <summary>
	/// Action&lt;IntPtr, IntPtr, int&gt; matches (I)V: environment, receiver, the new size, and no
	/// return value.
	/// </summary>
	static Delegate GetSetFlushBatchSize_IHandler ()
	{
		if (cb_setFlushBatchSize_I == null)
			cb_setFlushBatchSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFlushBatchSize_I);
		return cb_setFlushBatchSize_I;
	}

	/// <summary>
	/// Java enters here when setFlushBatchSize is called on a subclass-backed object. Assigning
	/// FlushBatchSize runs the managed override of the setter with the raw int.
	/// </summary>
	static void n_SetFlushBatchSize_I (IntPtr jnienv, IntPtr native__this, int flushBatchSize)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.FlushBatchSize = flushBatchSize;
	}
#pragma warning restore 0169

	/// <summary>
	/// Each accessor maps to its own Java method and carries its own Register attribute and
	/// callback. The getter reads with InvokeVirtualInt32Method, the setter writes with
	/// InvokeVirtualVoidMethod.
	/// </summary>
	public virtual unsafe int FlushBatchSize {
		[Register ("getFlushBatchSize", "()I", "GetGetFlushBatchSizeHandler")]
		get {
			const string __id = "getFlushBatchSize.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}
		[Register ("setFlushBatchSize", "(I)V", "GetSetFlushBatchSize_IHandler")]
		set {
			const string __id = "setFlushBatchSize.(I)V";
			// One stack-allocated JNI argument carries the int. Nothing is allocated in the JNI
			// local table, so the setter needs no try/finally. Example: setting FlushBatchSize =
			// 50 passes the jint 50 to setFlushBatchSize(I)V.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	/// <summary>
	/// Holds the hasOptedOutTracking callback delegate, built on demand.
	/// </summary>
	static Delegate cb_hasOptedOutTracking;
#pragma warning disable 0169
	static Delegate GetHasOptedOutTrackingHandler ()
	{
		if (cb_hasOptedOutTracking == null)
			cb_hasOptedOutTracking = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasOptedOutTracking);
		return cb_hasOptedOutTracking;
	}

	/// <summary>
	/// Returns the override's bool to Java, where it arrives as a jboolean with no conversion step
	/// beyond the JNI boolean type.
	/// </summary>
	static bool n_HasOptedOutTracking (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.HasOptedOutTracking;
	}
#pragma warning restore 0169

	/// <summary>
	/// Calls hasOptedOutTracking()Z. The Z in the signature is a Java boolean, so
	/// InvokeVirtualBooleanMethod returns a C# bool directly.
	/// </summary>
	public virtual unsafe bool HasOptedOutTracking {
		[Register ("hasOptedOutTracking", "()Z", "GetHasOptedOutTrackingHandler")]
		get {
			const string __id = "hasOptedOutTracking.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
	}

	/// <summary>
	/// Holds the isAppInForeground callback delegate, built on demand.
	/// </summary>
	static Delegate cb_isAppInForeground;
#pragma warning disable 0169
	static Delegate GetIsAppInForegroundHandler ()
	{
		if (cb_isAppInForeground == null)
			cb_isAppInForeground = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAppInForeground);
		return cb_isAppInForeground;
	}

	/// <summary>
	/// Java enters here for isAppInForeground on a subclass-backed object and gets the override's
	/// bool back.
	/// </summary>
	static bool n_IsAppInForeground (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.IsAppInForeground;
	}
#pragma warning restore 0169

	/// <summary>
	/// Read-only: only a Java getter exists, so the property has no setter and no setter callback.
	/// </summary>
	public virtual unsafe bool IsAppInForeground {
		[Register ("isAppInForeground", "()Z", "GetIsAppInForegroundHandler")]
		get {
			const string __id = "isAppInForeground.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
	}

	/// <summary>
	/// Holds the getMaximumDatabaseLimit callback. The setter has its own field below.
	/// </summary>
	static Delegate cb_getMaximumDatabaseLimit;
#pragma warning disable 0169
	static Delegate GetGetMaximumDatabaseLimitHandler ()
	{
		if (cb_getMaximumDatabaseLimit == null)
			cb_getMaximumDatabaseLimit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaximumDatabaseLimit);
		return cb_getMaximumDatabaseLimit;
	}

	/// <summary>
	/// Hands the override's int back to Java unchanged.
	/// </summary>
	static int n_GetMaximumDatabaseLimit (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.MaximumDatabaseLimit;
	}
#pragma warning restore 0169

	/// <summary>
	/// Holds the setMaximumDatabaseLimit callback for the setter half of MaximumDatabaseLimit.
	/// </summary>
	static Delegate cb_setMaximumDatabaseLimit_I;
#pragma warning disable 0169
	static Delegate GetSetMaximumDatabaseLimit_IHandler ()
	{
		if (cb_setMaximumDatabaseLimit_I == null)
			cb_setMaximumDatabaseLimit_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaximumDatabaseLimit_I);
		return cb_setMaximumDatabaseLimit_I;
	}

	/// <summary>
	/// Assigning the property here runs the managed setter override with the value Java passed.
	/// </summary>
	static void n_SetMaximumDatabaseLimit_I (IntPtr jnienv, IntPtr native__this, int maximumDatabaseLimit)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.MaximumDatabaseLimit = maximumDatabaseLimit;
	}
#pragma warning restore 0169

	/// <summary>
	/// Each accessor maps to its own Java method (getMaximumDatabaseLimit,
	/// setMaximumDatabaseLimit), and ints cross JNI by value in both directions.
	/// </summary>
	public virtual unsafe int MaximumDatabaseLimit {
		[Register ("getMaximumDatabaseLimit", "()I", "GetGetMaximumDatabaseLimitHandler")]
		get {
			const string __id = "getMaximumDatabaseLimit.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}
		[Register ("setMaximumDatabaseLimit", "(I)V", "GetSetMaximumDatabaseLimit_IHandler")]
		set {
			const string __id = "setMaximumDatabaseLimit.(I)V";
			// The new limit travels as a single jint argument. There is no local reference to
			// release, so the setter needs no cleanup block.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	/// <summary>
	/// Holds the getPeople callback delegate, built on demand.
	/// </summary>
	static Delegate cb_getPeople;
#pragma warning disable 0169
	static Delegate GetGetPeopleHandler ()
	{
		if (cb_getPeople == null)
			cb_getPeople = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPeople);
		return cb_getPeople;
	}

	/// <summary>
	/// Returns the People object of a subclass override to Java.
	/// </summary>
	static IntPtr n_GetPeople (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// ToLocalJniHandle gives Java a new local reference to the Java object behind the returned
		// managed peer, or zero when the override returns null.
		return JNIEnv.ToLocalJniHandle (__this.People);
	}
#pragma warning restore 0169

	/// <summary>
	/// Reads getPeople and wraps the result as IPeople. GetObject returns the managed peer already
	/// bound to that Java object if one exists. Otherwise it builds the invoker that the IPeople
	/// Register attribute names, IPeopleInvoker. TransferLocalRef gives the returned reference to
	/// that wrapper.
	/// </summary>
	public virtual unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople People {
		[Register ("getPeople", "()Lcom/mixpanel/android/mpmetrics/MixpanelAPI$People;", "GetGetPeopleHandler")]
		get {
			const string __id = "getPeople.()Lcom/mixpanel/android/mpmetrics/MixpanelAPI$People;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Holds the getSuperProperties callback delegate, built on demand.
	/// </summary>
	static Delegate cb_getSuperProperties;
#pragma warning disable 0169
	static Delegate GetGetSuperPropertiesHandler ()
	{
		if (cb_getSuperProperties == null)
			cb_getSuperProperties = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSuperProperties);
		return cb_getSuperProperties;
	}

	/// <summary>
	/// Sends the override's JSONObject back as a new local reference, or a zero handle for null.
	/// </summary>
	static IntPtr n_GetSuperProperties (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.SuperProperties);
	}
#pragma warning restore 0169

	/// <summary>
	/// Reads getSuperProperties and returns it wrapped as Org.Json.JSONObject. The wrapper refers
	/// to the Java object, so reading through it reads what Java returned, not a .NET copy.
	/// </summary>
	public virtual unsafe global::Org.Json.JSONObject SuperProperties {
		[Register ("getSuperProperties", "()Lorg/json/JSONObject;", "GetGetSuperPropertiesHandler")]
		get {
			const string __id = "getSuperProperties.()Lorg/json/JSONObject;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Holds the getTrackAutomaticEvents callback delegate, built on demand.
	/// </summary>
	static Delegate cb_getTrackAutomaticEvents;
#pragma warning disable 0169
	static Delegate GetGetTrackAutomaticEventsHandler ()
	{
		if (cb_getTrackAutomaticEvents == null)
			cb_getTrackAutomaticEvents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackAutomaticEvents);
		return cb_getTrackAutomaticEvents;
	}

	/// <summary>
	/// Returns the override's Java.Lang.Boolean as a handle. A null value becomes a zero handle,
	/// which is a Java null.
	/// </summary>
	static IntPtr n_GetTrackAutomaticEvents (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.TrackAutomaticEvents);
	}
#pragma warning restore 0169

	/// <summary>
	/// The Java getter returns a boxed java.lang.Boolean, so the result is a Java.Lang.Boolean
	/// object rather than a C# bool. It is null when Java returns null, so check for null before
	/// reading its value.
	/// </summary>
	public virtual unsafe global::Java.Lang.Boolean TrackAutomaticEvents {
		[Register ("getTrackAutomaticEvents", "()Ljava/lang/Boolean;", "GetGetTrackAutomaticEventsHandler")]
		get {
			const string __id = "getTrackAutomaticEvents.()Ljava/lang/Boolean;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Holds the getUserId callback delegate, built on demand.
	/// </summary>
	static Delegate cb_getUserId;
#pragma warning disable 0169
	static Delegate GetGetUserIdHandler ()
	{
		if (cb_getUserId == null)
			cb_getUserId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUserId);
		return cb_getUserId;
	}

	/// <summary>
	/// Java enters here for getUserId on a subclass-backed object. Only a subclass can supply this
	/// override because the property is protected.
	/// </summary>
	static IntPtr n_GetUserId (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.UserId);
	}
#pragma warning restore 0169

	/// <summary>
	/// Protected, so only subclasses can read it. It calls getUserId the same way the public string
	/// getters do, and a Java null gives a null string.
	/// </summary>
	protected virtual unsafe string UserId {
		[Register ("getUserId", "()Ljava/lang/String;", "GetGetUserIdHandler")]
		get {
			const string __id = "getUserId.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Holds the addGroup callback delegate, built on demand.
	/// </summary>
	static Delegate cb_addGroup_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
	static Delegate GetAddGroup_Ljava_lang_String_Ljava_lang_Object_Handler ()
	{
		if (cb_addGroup_Ljava_lang_String_Ljava_lang_Object_ == null)
			cb_addGroup_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddGroup_Ljava_lang_String_Ljava_lang_Object_);
		return cb_addGroup_Ljava_lang_String_Ljava_lang_Object_;
	}

	/// <summary>
	/// Both arguments arrive as handles that Java still owns, hence DoNotTransfer. groupID can be
	/// any Java object, for example a java.lang.String or java.lang.Integer, so it is wrapped as a
	/// plain Java.Lang.Object.
	/// </summary>
	static void n_AddGroup_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_groupKey, IntPtr native_groupID)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string groupKey = JNIEnv.GetString (native_groupKey, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object groupID = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_groupID, JniHandleOwnership.DoNotTransfer);
		__this.AddGroup (groupKey, groupID);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='addGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
	[Register ("addGroup", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetAddGroup_Ljava_lang_String_Ljava_lang_Object_Handler")]
	public virtual unsafe void AddGroup (string groupKey, global::Java.Lang.Object groupID)
	{
		// JNI key for addGroup. The signature (Ljava/lang/String;Ljava/lang/Object;)V fixes the
		// argument order: group key first, then the group ID.
		const string __id = "addGroup.(Ljava/lang/String;Ljava/lang/Object;)V";
		// Creates a local reference to a new Java string. It must be deleted after the call, which
		// the finally block does. A null key gives a zero handle.
		IntPtr native_groupKey = JNIEnv.NewString (groupKey);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_groupKey);
			// A null groupID is sent as a zero handle, which Java receives as null. Otherwise the
			// handle of the existing Java object is passed without creating a new reference.
			__args [1] = new JniArgumentValue (groupID == null ? IntPtr.Zero : groupID.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_groupKey);
			GC.KeepAlive (groupID);
		}
	}

	/// <summary>
	/// Holds the alias callback delegate, built on demand.
	/// </summary>
	static Delegate cb_alias_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetAlias_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_alias_Ljava_lang_String_Ljava_lang_String_ == null)
			cb_alias_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Alias_Ljava_lang_String_Ljava_lang_String_);
		return cb_alias_Ljava_lang_String_Ljava_lang_String_;
	}

	/// <summary>
	/// Converts both Java strings to .NET strings without taking ownership, then runs the managed
	/// Alias override.
	/// </summary>
	static void n_Alias_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_alias, IntPtr native_distinct_id)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string alias = JNIEnv.GetString (native_alias, JniHandleOwnership.DoNotTransfer);
		string distinct_id = JNIEnv.GetString (native_distinct_id, JniHandleOwnership.DoNotTransfer);
		__this.Alias (alias, distinct_id);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='alias' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
	[Register ("alias", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAlias_Ljava_lang_String_Ljava_lang_String_Handler")]
	public virtual unsafe void Alias (string @alias, string distinct_id)
	{
		// Calls alias(String, String). Both strings become local references before the try. Both
		// are deleted in finally, in the order they were created.
		const string __id = "alias.(Ljava/lang/String;Ljava/lang/String;)V";
		IntPtr native_alias = JNIEnv.NewString (@alias);
		IntPtr native_distinct_id = JNIEnv.NewString (distinct_id);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_alias);
			__args [1] = new JniArgumentValue (native_distinct_id);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_alias);
			JNIEnv.DeleteLocalRef (native_distinct_id);
		}
	}

	/// <summary>
	/// Holds the clearSuperProperties callback delegate, built on demand.
	/// </summary>
	static Delegate cb_clearSuperProperties;
#pragma warning disable 0169
	static Delegate GetClearSuperPropertiesHandler ()
	{
		if (cb_clearSuperProperties == null)
			cb_clearSuperProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearSuperProperties);
		return cb_clearSuperProperties;
	}

	/// <summary>
	/// Java enters here when clearSuperProperties is called on a subclass-backed object. There are
	/// no arguments to convert.
	/// </summary>
	static void n_ClearSuperProperties (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.ClearSuperProperties ();
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='clearSuperProperties' and count(parameter)=0]"
	[Register ("clearSuperProperties", "()V", "GetClearSuperPropertiesHandler")]
	public virtual unsafe void ClearSuperProperties ()
	{
		// The method takes no arguments, so null is passed as the argument pointer and no cleanup
		// is needed.
		const string __id = "clearSuperProperties.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Holds the clearTimedEvent callback delegate, built on demand.
	/// </summary>
	static Delegate cb_clearTimedEvent_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetClearTimedEvent_Ljava_lang_String_Handler ()
	{
		if (cb_clearTimedEvent_Ljava_lang_String_ == null)
			cb_clearTimedEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ClearTimedEvent_Ljava_lang_String_);
		return cb_clearTimedEvent_Ljava_lang_String_;
	}

	/// <summary>
	/// Reads the event name as a borrowed string and forwards it to the managed ClearTimedEvent.
	/// </summary>
	static void n_ClearTimedEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
		__this.ClearTimedEvent (eventName);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='clearTimedEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("clearTimedEvent", "(Ljava/lang/String;)V", "GetClearTimedEvent_Ljava_lang_String_Handler")]
	public virtual unsafe void ClearTimedEvent (string eventName)
	{
		// Calls clearTimedEvent(String) with a single string argument whose local reference the
		// finally block deletes.
		const string __id = "clearTimedEvent.(Ljava/lang/String;)V";
		IntPtr native_eventName = JNIEnv.NewString (eventName);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_eventName);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_eventName);
		}
	}

	/// <summary>
	/// Holds the clearTimedEvents callback delegate, built on demand.
	/// </summary>
	static Delegate cb_clearTimedEvents;
#pragma warning disable 0169
	static Delegate GetClearTimedEventsHandler ()
	{
		if (cb_clearTimedEvents == null)
			cb_clearTimedEvents = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearTimedEvents);
		return cb_clearTimedEvents;
	}

	/// <summary>
	/// Forwards a parameterless clearTimedEvents call from Java to the managed override.
	/// </summary>
	static void n_ClearTimedEvents (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.ClearTimedEvents ();
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='clearTimedEvents' and count(parameter)=0]"
	[Register ("clearTimedEvents", "()V", "GetClearTimedEventsHandler")]
	public virtual unsafe void ClearTimedEvents ()
	{
		// Calls clearTimedEvents()V with no arguments. Nothing is allocated, so nothing needs
		// releasing.
		const string __id = "clearTimedEvents.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Holds the eventElapsedTime callback delegate. Its Func shape ends in double because the Java
	/// method returns D.
	/// </summary>
	static Delegate cb_eventElapsedTime_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetEventElapsedTime_Ljava_lang_String_Handler ()
	{
		if (cb_eventElapsedTime_Ljava_lang_String_ == null)
			cb_eventElapsedTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, double>) n_EventElapsedTime_Ljava_lang_String_);
		return cb_eventElapsedTime_Ljava_lang_String_;
	}

	/// <summary>
	/// Returns the override's double straight to Java. The event name is read without taking
	/// ownership of the Java string.
	/// </summary>
	static double n_EventElapsedTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
		return __this.EventElapsedTime (eventName);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='eventElapsedTime' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("eventElapsedTime", "(Ljava/lang/String;)D", "GetEventElapsedTime_Ljava_lang_String_Handler")]
	public virtual unsafe double EventElapsedTime (string eventName)
	{
		// JNI key for eventElapsedTime. The trailing D in (Ljava/lang/String;)D is a Java double,
		// which is why InvokeVirtualDoubleMethod is used.
		const string __id = "eventElapsedTime.(Ljava/lang/String;)D";
		IntPtr native_eventName = JNIEnv.NewString (eventName);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_eventName);
			// The double is computed before finally runs, so the string reference is deleted only
			// after Java has returned the value.
			return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_eventName);
		}
	}

	/// <summary>
	/// Holds the flush callback delegate, built on demand.
	/// </summary>
	static Delegate cb_flush;
#pragma warning disable 0169
	static Delegate GetFlushHandler ()
	{
		if (cb_flush == null)
			cb_flush = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Flush);
		return cb_flush;
	}

	/// <summary>
	/// Forwards a flush call from Java to the managed override.
	/// </summary>
	static void n_Flush (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Flush ();
	}
#pragma warning restore 0169

	/// <summary>
	/// Binds flush()V. There are no arguments, so the call passes a null argument pointer and needs
	/// no cleanup.
	/// </summary>
	[Register ("flush", "()V", "GetFlushHandler")]
	public virtual unsafe void Flush ()
	{
		const string __id = "flush.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Holds the getGroup callback delegate. It returns an IntPtr because the Java method returns a
	/// Group object.
	/// </summary>
	static Delegate cb_getGroup_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
	static Delegate GetGetGroup_Ljava_lang_String_Ljava_lang_Object_Handler ()
	{
		if (cb_getGroup_Ljava_lang_String_Ljava_lang_Object_ == null)
			cb_getGroup_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetGroup_Ljava_lang_String_Ljava_lang_Object_);
		return cb_getGroup_Ljava_lang_String_Ljava_lang_Object_;
	}

	/// <summary>
	/// Converts both arguments without taking ownership, calls the managed GetGroup, and returns
	/// its IGroup as a new local reference, or zero for null.
	/// </summary>
	static IntPtr n_GetGroup_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_groupKey, IntPtr native_groupID)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string groupKey = JNIEnv.GetString (native_groupKey, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object groupID = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_groupID, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.GetGroup (groupKey, groupID));
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='getGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
	[Register ("getGroup", "(Ljava/lang/String;Ljava/lang/Object;)Lcom/mixpanel/android/mpmetrics/MixpanelAPI$Group;", "GetGetGroup_Ljava_lang_String_Ljava_lang_Object_Handler")]
	public virtual unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup GetGroup (string groupKey, global::Java.Lang.Object groupID)
	{
		// JNI key for getGroup. The part after the closing parenthesis,
		// Lcom/mixpanel/android/mpmetrics/MixpanelAPI$Group;, is the nested Group type, written
		// with $ as JNI requires.
		const string __id = "getGroup.(Ljava/lang/String;Ljava/lang/Object;)Lcom/mixpanel/android/mpmetrics/MixpanelAPI$Group;";
		IntPtr native_groupKey = JNIEnv.NewString (groupKey);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_groupKey);
			__args [1] = new JniArgumentValue (groupID == null ? IntPtr.Zero : groupID.Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// GetObject finds an existing peer or builds an IGroupInvoker for the returned Java
			// Group. TransferLocalRef moves the returned reference into that wrapper, so finally
			// deletes only the key string.
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_groupKey);
			GC.KeepAlive (groupID);
		}
	}

	/// <summary>
	/// Static factory taking context, token and the automatic-events flag. The Register connector
	/// is empty because static methods cannot be overridden, so no callback is registered.
	/// </summary>
	[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", "")]
	public static unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI GetInstance (global::Android.Content.Context context, string token, bool trackAutomaticEvents)
	{
		// Signature (Landroid/content/Context;Ljava/lang/String;Z) reads as Context, String,
		// boolean. The __args slots below must follow that order exactly.
		const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;";
		IntPtr native_token = JNIEnv.NewString (token);
		try {
			var __args = stackalloc JniArgumentValue [3];
			// A Context is a Java object, so its existing handle is passed. A null context becomes
			// a Java null.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_token);
			__args [2] = new JniArgumentValue (trackAutomaticEvents);
			// StaticMethods.InvokeObjectMethod calls on the class itself with no receiver object.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Wraps the returned Java instance. If a managed peer already exists for that Java
			// object, GetObject returns it rather than creating a second wrapper.
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_token);
			GC.KeepAlive (context);
		}
	}

	/// <summary>
	/// Overload that adds optOutTrackingDefault before trackAutomaticEvents, matching the two Z in
	/// the signature (…;ZZ). Both are bool, so swapping them at a call site compiles but changes
	/// the meaning.
	/// </summary>
	[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;ZZ)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", "")]
	public static unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI GetInstance (global::Android.Content.Context context, string token, bool optOutTrackingDefault, bool trackAutomaticEvents)
	{
		const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;ZZ)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;";
		IntPtr native_token = JNIEnv.NewString (token);
		try {
			var __args = stackalloc JniArgumentValue [4];
			// Slot order follows the JNI signature: 0 context, 1 token, 2 optOutTrackingDefault, 3
			// trackAutomaticEvents. Example: GetInstance(ctx, "t", true, false) sends true as the
			// opt-out default and false for automatic events.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_token);
			__args [2] = new JniArgumentValue (optOutTrackingDefault);
			__args [3] = new JniArgumentValue (trackAutomaticEvents);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_token);
			GC.KeepAlive (context);
		}
	}

	/// <summary>
	/// Overload that adds an instance name between the opt-out flag and the automatic-events flag,
	/// as in (…;ZLjava/lang/String;Z).
	/// </summary>
	[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;ZLjava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", "")]
	public static unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI GetInstance (global::Android.Content.Context context, string token, bool optOutTrackingDefault, string instanceName, bool trackAutomaticEvents)
	{
		const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;ZLjava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;";
		IntPtr native_token = JNIEnv.NewString (token);
		// The second string gets its own local reference. Both strings are deleted in finally, and
		// a null instanceName becomes a zero handle.
		IntPtr native_instanceName = JNIEnv.NewString (instanceName);
		try {
			var __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_token);
			__args [2] = new JniArgumentValue (optOutTrackingDefault);
			__args [3] = new JniArgumentValue (native_instanceName);
			__args [4] = new JniArgumentValue (trackAutomaticEvents);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_token);
			JNIEnv.DeleteLocalRef (native_instanceName);
			GC.KeepAlive (context);
		}
	}

	/// <summary>
	/// The fullest overload: context, token, opt-out default, super properties, instance name and
	/// automatic-events flag, in the order of its six-part signature.
	/// </summary>
	[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;ZLorg/json/JSONObject;Ljava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", "")]
	public static unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI GetInstance (global::Android.Content.Context context, string token, bool optOutTrackingDefault, global::Org.Json.JSONObject superProperties, string instanceName, bool trackAutomaticEvents)
	{
		const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;ZLorg/json/JSONObject;Ljava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;";
		IntPtr native_token = JNIEnv.NewString (token);
		IntPtr native_instanceName = JNIEnv.NewString (instanceName);
		try {
			var __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_token);
			__args [2] = new JniArgumentValue (optOutTrackingDefault);
			// superProperties is passed by its existing handle, or zero for null. It needs no
			// DeleteLocalRef, only the GC.KeepAlive in finally.
			__args [3] = new JniArgumentValue (superProperties == null ? IntPtr.Zero : ((global::Java.Lang.Object) superProperties).Handle);
			__args [4] = new JniArgumentValue (native_instanceName);
			__args [5] = new JniArgumentValue (trackAutomaticEvents);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_token);
			JNIEnv.DeleteLocalRef (native_instanceName);
			// Keeps both argument peers alive until the static call has returned, so neither
			// handle can be released mid-call.
			GC.KeepAlive (context);
			GC.KeepAlive (superProperties);
		}
	}

	/// <summary>
	/// Overload with an instance name but no opt-out flag. The signature
	/// (…;Ljava/lang/String;Ljava/lang/String;Z) has the token and the instance name as two
	/// adjacent strings.
	/// </summary>
	[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", "")]
	public static unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI GetInstance (global::Android.Content.Context context, string token, string instanceName, bool trackAutomaticEvents)
	{
		const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;";
		IntPtr native_token = JNIEnv.NewString (token);
		IntPtr native_instanceName = JNIEnv.NewString (instanceName);
		try {
			var __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_token);
			// Slot 2 is the instance name here, not a flag. Slot order differs between overloads,
			// so each array must follow its own signature.
			__args [2] = new JniArgumentValue (native_instanceName);
			__args [3] = new JniArgumentValue (trackAutomaticEvents);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_token);
			JNIEnv.DeleteLocalRef (native_instanceName);
			GC.KeepAlive (context);
		}
	}

	/// <summary>
	/// Overload with super properties and the automatic-events flag, but no opt-out flag and no
	/// instance name.
	/// </summary>
	[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;Lorg/json/JSONObject;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", "")]
	public static unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI GetInstance (global::Android.Content.Context context, string token, global::Org.Json.JSONObject superProperties, bool trackAutomaticEvents)
	{
		const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;Lorg/json/JSONObject;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;";
		IntPtr native_token = JNIEnv.NewString (token);
		try {
			var __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_token);
			// The JSONObject is cast to Java.Lang.Object to read its Handle. A null passes a Java
			// null.
			__args [2] = new JniArgumentValue (superProperties == null ? IntPtr.Zero : ((global::Java.Lang.Object) superProperties).Handle);
			__args [3] = new JniArgumentValue (trackAutomaticEvents);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_token);
			GC.KeepAlive (context);
			GC.KeepAlive (superProperties);
		}
	}

	/// <summary>
	/// Overload with super properties and an instance name, but no opt-out flag. The signature
	/// lists Context, String, JSONObject, String, boolean.
	/// </summary>
	[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;Lorg/json/JSONObject;Ljava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;", "")]
	public static unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI GetInstance (global::Android.Content.Context context, string token, global::Org.Json.JSONObject superProperties, string instanceName, bool trackAutomaticEvents)
	{
		const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;Lorg/json/JSONObject;Ljava/lang/String;Z)Lcom/mixpanel/android/mpmetrics/MixpanelAPI;";
		IntPtr native_token = JNIEnv.NewString (token);
		IntPtr native_instanceName = JNIEnv.NewString (instanceName);
		try {
			var __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_token);
			__args [2] = new JniArgumentValue (superProperties == null ? IntPtr.Zero : ((global::Java.Lang.Object) superProperties).Handle);
			// The instance name sits in slot 3, after superProperties, matching the fourth type in
			// the signature.
			__args [3] = new JniArgumentValue (native_instanceName);
			__args [4] = new JniArgumentValue (trackAutomaticEvents);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Releases both string references and keeps the context and super-properties peers
			// reachable until Java has finished.
			JNIEnv.DeleteLocalRef (native_token);
			JNIEnv.DeleteLocalRef (native_instanceName);
			GC.KeepAlive (context);
			GC.KeepAlive (superProperties);
		}
	}

	/// <summary>
	/// Holds the callback delegate for the one-argument identify, built on demand.
	/// </summary>
	static Delegate cb_identify_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetIdentify_Ljava_lang_String_Handler ()
	{
		if (cb_identify_Ljava_lang_String_ == null)
			cb_identify_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Identify_Ljava_lang_String_);
		return cb_identify_Ljava_lang_String_;
	}

	/// <summary>
	/// Java enters here for identify(String) on a subclass-backed object. The ID is read as a
	/// borrowed string.
	/// </summary>
	static void n_Identify_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_distinctId)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string distinctId = JNIEnv.GetString (native_distinctId, JniHandleOwnership.DoNotTransfer);
		__this.Identify (distinctId);
	}
#pragma warning restore 0169

	/// <summary>
	/// Binds identify(String). The two-argument overload below is a separate Java method with its
	/// own key and callback, so overriding one does not affect the other.
	/// </summary>
	[Register ("identify", "(Ljava/lang/String;)V", "GetIdentify_Ljava_lang_String_Handler")]
	public virtual unsafe void Identify (string distinctId)
	{
		const string __id = "identify.(Ljava/lang/String;)V";
		// The ID becomes a local Java string that the finally block deletes. A null ID is passed
		// as a Java null.
		IntPtr native_distinctId = JNIEnv.NewString (distinctId);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_distinctId);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_distinctId);
		}
	}

	/// <summary>
	/// Holds the callback delegate for identify(String, boolean), built on demand.
	/// </summary>
	static Delegate cb_identify_Ljava_lang_String_Z;
#pragma warning disable 0169
	static Delegate GetIdentify_Ljava_lang_String_ZHandler ()
	{
		if (cb_identify_Ljava_lang_String_Z == null)
			cb_identify_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_Identify_Ljava_lang_String_Z);
		return cb_identify_Ljava_lang_String_Z;
	}

	/// <summary>
	/// usePeople arrives as a JNI boolean and is passed straight to the managed override. Only the
	/// string needs conversion.
	/// </summary>
	static void n_Identify_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_distinctId, bool usePeople)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string distinctId = JNIEnv.GetString (native_distinctId, JniHandleOwnership.DoNotTransfer);
		__this.Identify (distinctId, usePeople);
	}
#pragma warning restore 0169

	/// <summary>
	/// Binds identify(String, boolean). The trailing Z carries usePeople as the second argument.
	/// </summary>
	[Register ("identify", "(Ljava/lang/String;Z)V", "GetIdentify_Ljava_lang_String_ZHandler")]
	public virtual unsafe void Identify (string distinctId, bool usePeople)
	{
		const string __id = "identify.(Ljava/lang/String;Z)V";
		IntPtr native_distinctId = JNIEnv.NewString (distinctId);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_distinctId);
			__args [1] = new JniArgumentValue (usePeople);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_distinctId);
		}
	}

	/// <summary>
	/// Holds the callback delegate for the parameterless optInTracking, built on demand.
	/// </summary>
	static Delegate cb_optInTracking;
#pragma warning disable 0169
	static Delegate GetOptInTrackingHandler ()
	{
		if (cb_optInTracking == null)
			cb_optInTracking = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OptInTracking);
		return cb_optInTracking;
	}

	/// <summary>
	/// Forwards optInTracking() from Java to the managed override.
	/// </summary>
	static void n_OptInTracking (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.OptInTracking ();
	}
#pragma warning restore 0169

	[Register ("optInTracking", "()V", "GetOptInTrackingHandler")]
	public virtual unsafe void OptInTracking ()
	{
		// Calls optInTracking()V with no arguments and no cleanup.
		const string __id = "optInTracking.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Holds the callback delegate for optInTracking(String), built on demand.
	/// </summary>
	static Delegate cb_optInTracking_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetOptInTracking_Ljava_lang_String_Handler ()
	{
		if (cb_optInTracking_Ljava_lang_String_ == null)
			cb_optInTracking_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OptInTracking_Ljava_lang_String_);
		return cb_optInTracking_Ljava_lang_String_;
	}

	/// <summary>
	/// Reads the distinct ID without taking ownership and forwards it to the one-argument
	/// OptInTracking override.
	/// </summary>
	static void n_OptInTracking_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_distinctId)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string distinctId = JNIEnv.GetString (native_distinctId, JniHandleOwnership.DoNotTransfer);
		__this.OptInTracking (distinctId);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='optInTracking' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("optInTracking", "(Ljava/lang/String;)V", "GetOptInTracking_Ljava_lang_String_Handler")]
	public virtual unsafe void OptInTracking (string distinctId)
	{
		// Calls optInTracking with a distinct ID. Its local string reference is freed in finally.
		const string __id = "optInTracking.(Ljava/lang/String;)V";
		IntPtr native_distinctId = JNIEnv.NewString (distinctId);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_distinctId);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_distinctId);
		}
	}

	/// <summary>
	/// Holds the callback delegate for optInTracking(String, JSONObject), built on demand.
	/// </summary>
	static Delegate cb_optInTracking_Ljava_lang_String_Lorg_json_JSONObject_;
#pragma warning disable 0169
	static Delegate GetOptInTracking_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
	{
		if (cb_optInTracking_Ljava_lang_String_Lorg_json_JSONObject_ == null)
			cb_optInTracking_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OptInTracking_Ljava_lang_String_Lorg_json_JSONObject_);
		return cb_optInTracking_Ljava_lang_String_Lorg_json_JSONObject_;
	}

	/// <summary>
	/// Wraps the properties handle as a JSONObject without taking ownership and forwards both
	/// values to the two-argument override.
	/// </summary>
	static void n_OptInTracking_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_distinctId, IntPtr native_properties)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string distinctId = JNIEnv.GetString (native_distinctId, JniHandleOwnership.DoNotTransfer);
		global::Org.Json.JSONObject properties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_properties, JniHandleOwnership.DoNotTransfer);
		__this.OptInTracking (distinctId, properties);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='optInTracking' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
	[Register ("optInTracking", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "GetOptInTracking_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
	public virtual unsafe void OptInTracking (string distinctId, global::Org.Json.JSONObject properties)
	{
		// Calls optInTracking with a distinct ID and properties. A null properties object is sent
		// as a Java null.
		const string __id = "optInTracking.(Ljava/lang/String;Lorg/json/JSONObject;)V";
		IntPtr native_distinctId = JNIEnv.NewString (distinctId);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_distinctId);
			__args [1] = new JniArgumentValue (properties == null ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Deletes the string reference and keeps properties reachable until Java has returned.
			JNIEnv.DeleteLocalRef (native_distinctId);
			GC.KeepAlive (properties);
		}
	}

	/// <summary>
	/// Holds the optOutTracking callback delegate, built on demand.
	/// </summary>
	static Delegate cb_optOutTracking;
#pragma warning disable 0169
	static Delegate GetOptOutTrackingHandler ()
	{
		if (cb_optOutTracking == null)
			cb_optOutTracking = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OptOutTracking);
		return cb_optOutTracking;
	}

	/// <summary>
	/// Forwards optOutTracking() from Java to the managed override.
	/// </summary>
	static void n_OptOutTracking (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.OptOutTracking ();
	}
#pragma warning restore 0169

	[Register ("optOutTracking", "()V", "GetOptOutTrackingHandler")]
	public virtual unsafe void OptOutTracking ()
	{
		// Calls optOutTracking()V with no arguments.
		const string __id = "optOutTracking.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Holds the registerSuperProperties callback delegate, built on demand.
	/// </summary>
	static Delegate cb_registerSuperProperties_Lorg_json_JSONObject_;
#pragma warning disable 0169
	static Delegate GetRegisterSuperProperties_Lorg_json_JSONObject_Handler ()
	{
		if (cb_registerSuperProperties_Lorg_json_JSONObject_ == null)
			cb_registerSuperProperties_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterSuperProperties_Lorg_json_JSONObject_);
		return cb_registerSuperProperties_Lorg_json_JSONObject_;
	}

	/// <summary>
	/// Wraps the incoming JSONObject handle without taking ownership and passes it to the managed
	/// override.
	/// </summary>
	static void n_RegisterSuperProperties_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_superProperties)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Org.Json.JSONObject superProperties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_superProperties, JniHandleOwnership.DoNotTransfer);
		__this.RegisterSuperProperties (superProperties);
	}
#pragma warning restore 0169

	[Register ("registerSuperProperties", "(Lorg/json/JSONObject;)V", "GetRegisterSuperProperties_Lorg_json_JSONObject_Handler")]
	public virtual unsafe void RegisterSuperProperties (global::Org.Json.JSONObject superProperties)
	{
		// No new JNI reference is created, since the JSONObject already has a handle. The finally
		// block therefore has only GC.KeepAlive, and the try exists solely to run it.
		const string __id = "registerSuperProperties.(Lorg/json/JSONObject;)V";
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (superProperties == null ? IntPtr.Zero : ((global::Java.Lang.Object) superProperties).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (superProperties);
		}
	}

	/// <summary>
	/// Holds the registerSuperPropertiesMap callback delegate, built on demand.
	/// </summary>
	static Delegate cb_registerSuperPropertiesMap_Ljava_util_Map_;
#pragma warning disable 0169
	static Delegate GetRegisterSuperPropertiesMap_Ljava_util_Map_Handler ()
	{
		if (cb_registerSuperPropertiesMap_Ljava_util_Map_ == null)
			cb_registerSuperPropertiesMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterSuperPropertiesMap_Ljava_util_Map_);
		return cb_registerSuperPropertiesMap_Ljava_util_Map_;
	}

	/// <summary>
	/// Wraps the Java map as IDictionary&lt;string, Java.Lang.Object&gt; without taking ownership,
	/// then calls the managed override.
	/// </summary>
	static void n_RegisterSuperPropertiesMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_superProperties)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> superProperties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_superProperties, JniHandleOwnership.DoNotTransfer);
		__this.RegisterSuperPropertiesMap (superProperties);
	}
#pragma warning restore 0169

	[Register ("registerSuperPropertiesMap", "(Ljava/util/Map;)V", "GetRegisterSuperPropertiesMap_Ljava_util_Map_Handler")]
	public virtual unsafe void RegisterSuperPropertiesMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> superProperties)
	{
		// Calls registerSuperPropertiesMap with a .NET dictionary. ToLocalJniHandle produces a
		// java.util.Map local reference, and finally deletes it after the call. A null dictionary
		// gives a zero handle.
		const string __id = "registerSuperPropertiesMap.(Ljava/util/Map;)V";
		IntPtr native_superProperties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (superProperties);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_superProperties);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_superProperties);
			GC.KeepAlive (superProperties);
		}
	}

	/// <summary>
	/// Holds the registerSuperPropertiesOnce callback delegate, built on demand.
	/// </summary>
	static Delegate cb_registerSuperPropertiesOnce_Lorg_json_JSONObject_;
#pragma warning disable 0169
	static Delegate GetRegisterSuperPropertiesOnce_Lorg_json_JSONObject_Handler ()
	{
		if (cb_registerSuperPropertiesOnce_Lorg_json_JSONObject_ == null)
			cb_registerSuperPropertiesOnce_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterSuperPropertiesOnce_Lorg_json_JSONObject_);
		return cb_registerSuperPropertiesOnce_Lorg_json_JSONObject_;
	}

	/// <summary>
	/// Forwards a JSONObject from Java to the managed RegisterSuperPropertiesOnce.
	/// </summary>
	static void n_RegisterSuperPropertiesOnce_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_superProperties)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Org.Json.JSONObject superProperties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_superProperties, JniHandleOwnership.DoNotTransfer);
		__this.RegisterSuperPropertiesOnce (superProperties);
	}
#pragma warning restore 0169

	[Register ("registerSuperPropertiesOnce", "(Lorg/json/JSONObject;)V", "GetRegisterSuperPropertiesOnce_Lorg_json_JSONObject_Handler")]
	public virtual unsafe void RegisterSuperPropertiesOnce (global::Org.Json.JSONObject superProperties)
	{
		// Same marshalling as RegisterSuperProperties but a different Java method, so the two
		// cannot be swapped by changing only the key string.
		const string __id = "registerSuperPropertiesOnce.(Lorg/json/JSONObject;)V";
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (superProperties == null ? IntPtr.Zero : ((global::Java.Lang.Object) superProperties).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (superProperties);
		}
	}

	/// <summary>
	/// Holds the registerSuperPropertiesOnceMap callback delegate, built on demand.
	/// </summary>
	static Delegate cb_registerSuperPropertiesOnceMap_Ljava_util_Map_;
#pragma warning disable 0169
	static Delegate GetRegisterSuperPropertiesOnceMap_Ljava_util_Map_Handler ()
	{
		if (cb_registerSuperPropertiesOnceMap_Ljava_util_Map_ == null)
			cb_registerSuperPropertiesOnceMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterSuperPropertiesOnceMap_Ljava_util_Map_);
		return cb_registerSuperPropertiesOnceMap_Ljava_util_Map_;
	}

	/// <summary>
	/// Wraps the Java map without taking ownership and calls the managed
	/// RegisterSuperPropertiesOnceMap.
	/// </summary>
	static void n_RegisterSuperPropertiesOnceMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_superProperties)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> superProperties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_superProperties, JniHandleOwnership.DoNotTransfer);
		__this.RegisterSuperPropertiesOnceMap (superProperties);
	}
#pragma warning restore 0169

	[Register ("registerSuperPropertiesOnceMap", "(Ljava/util/Map;)V", "GetRegisterSuperPropertiesOnceMap_Ljava_util_Map_Handler")]
	public virtual unsafe void RegisterSuperPropertiesOnceMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> superProperties)
	{
		// Converts the dictionary to a Java map reference, calls registerSuperPropertiesOnceMap,
		// then deletes the reference and keeps the dictionary alive until the call has finished.
		const string __id = "registerSuperPropertiesOnceMap.(Ljava/util/Map;)V";
		IntPtr native_superProperties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (superProperties);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_superProperties);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_superProperties);
			GC.KeepAlive (superProperties);
		}
	}

	/// <summary>
	/// Holds the removeGroup callback delegate, built on demand.
	/// </summary>
	static Delegate cb_removeGroup_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
	static Delegate GetRemoveGroup_Ljava_lang_String_Ljava_lang_Object_Handler ()
	{
		if (cb_removeGroup_Ljava_lang_String_Ljava_lang_Object_ == null)
			cb_removeGroup_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RemoveGroup_Ljava_lang_String_Ljava_lang_Object_);
		return cb_removeGroup_Ljava_lang_String_Ljava_lang_Object_;
	}

	/// <summary>
	/// Converts the key and the group ID object without taking ownership and calls the managed
	/// RemoveGroup.
	/// </summary>
	static void n_RemoveGroup_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_groupKey, IntPtr native_groupID)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string groupKey = JNIEnv.GetString (native_groupKey, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object groupID = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_groupID, JniHandleOwnership.DoNotTransfer);
		__this.RemoveGroup (groupKey, groupID);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='removeGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
	[Register ("removeGroup", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetRemoveGroup_Ljava_lang_String_Ljava_lang_Object_Handler")]
	public virtual unsafe void RemoveGroup (string groupKey, global::Java.Lang.Object groupID)
	{
		// Calls removeGroup with the same argument layout as AddGroup: a new string reference for
		// the key and the existing handle, or zero, for the ID.
		const string __id = "removeGroup.(Ljava/lang/String;Ljava/lang/Object;)V";
		IntPtr native_groupKey = JNIEnv.NewString (groupKey);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_groupKey);
			__args [1] = new JniArgumentValue (groupID == null ? IntPtr.Zero : groupID.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_groupKey);
			GC.KeepAlive (groupID);
		}
	}

	/// <summary>
	/// Holds the reset callback delegate, built on demand.
	/// </summary>
	static Delegate cb_reset;
#pragma warning disable 0169
	static Delegate GetResetHandler ()
	{
		if (cb_reset == null)
			cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
		return cb_reset;
	}

	/// <summary>
	/// Forwards reset() from Java to the managed override.
	/// </summary>
	static void n_Reset (IntPtr jnienv, IntPtr native__this)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Reset ();
	}
#pragma warning restore 0169

	[Register ("reset", "()V", "GetResetHandler")]
	public virtual unsafe void Reset ()
	{
		// Calls reset()V with no arguments.
		const string __id = "reset.()V";
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Holds the setEnableLogging callback delegate, built on demand.
	/// </summary>
	static Delegate cb_setEnableLogging_Z;
#pragma warning disable 0169
	static Delegate GetSetEnableLogging_ZHandler ()
	{
		if (cb_setEnableLogging_Z == null)
			cb_setEnableLogging_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableLogging_Z);
		return cb_setEnableLogging_Z;
	}

	/// <summary>
	/// Passes the JNI boolean straight through to the managed SetEnableLogging.
	/// </summary>
	static void n_SetEnableLogging_Z (IntPtr jnienv, IntPtr native__this, bool enableLogging)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.SetEnableLogging (enableLogging);
	}
#pragma warning restore 0169

	[Register ("setEnableLogging", "(Z)V", "GetSetEnableLogging_ZHandler")]
	public virtual unsafe void SetEnableLogging (bool enableLogging)
	{
		// One boolean argument and nothing to release, so the call is made directly with no
		// try/finally.
		const string __id = "setEnableLogging.(Z)V";
		var __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (enableLogging);
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
	}

	/// <summary>
	/// Holds the callback delegate for setGroup(String, Object), built on demand.
	/// </summary>
	static Delegate cb_setGroup_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
	static Delegate GetSetGroup_Ljava_lang_String_Ljava_lang_Object_Handler ()
	{
		if (cb_setGroup_Ljava_lang_String_Ljava_lang_Object_ == null)
			cb_setGroup_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetGroup_Ljava_lang_String_Ljava_lang_Object_);
		return cb_setGroup_Ljava_lang_String_Ljava_lang_Object_;
	}

	/// <summary>
	/// Converts the key and a single group ID object and calls the single-ID SetGroup overload.
	/// </summary>
	static void n_SetGroup_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_groupKey, IntPtr native_groupID)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string groupKey = JNIEnv.GetString (native_groupKey, JniHandleOwnership.DoNotTransfer);
		global::Java.Lang.Object groupID = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_groupID, JniHandleOwnership.DoNotTransfer);
		__this.SetGroup (groupKey, groupID);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='setGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
	[Register ("setGroup", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetGroup_Ljava_lang_String_Ljava_lang_Object_Handler")]
	public virtual unsafe void SetGroup (string groupKey, global::Java.Lang.Object groupID)
	{
		// Calls setGroup with one ID. C# picks this overload when the second argument is typed as
		// Java.Lang.Object. The list overload below takes several IDs.
		const string __id = "setGroup.(Ljava/lang/String;Ljava/lang/Object;)V";
		IntPtr native_groupKey = JNIEnv.NewString (groupKey);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_groupKey);
			__args [1] = new JniArgumentValue (groupID == null ? IntPtr.Zero : groupID.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_groupKey);
			GC.KeepAlive (groupID);
		}
	}

	/// <summary>
	/// Holds the callback delegate for setGroup(String, List), built on demand.
	/// </summary>
	static Delegate cb_setGroup_Ljava_lang_String_Ljava_util_List_;
#pragma warning disable 0169
	static Delegate GetSetGroup_Ljava_lang_String_Ljava_util_List_Handler ()
	{
		if (cb_setGroup_Ljava_lang_String_Ljava_util_List_ == null)
			cb_setGroup_Ljava_lang_String_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetGroup_Ljava_lang_String_Ljava_util_List_);
		return cb_setGroup_Ljava_lang_String_Ljava_util_List_;
	}

	/// <summary>
	/// Wraps the Java list as IList&lt;Java.Lang.Object&gt; without taking ownership and calls the
	/// list overload of SetGroup.
	/// </summary>
	static void n_SetGroup_Ljava_lang_String_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_groupKey, IntPtr native_groupIDs)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string groupKey = JNIEnv.GetString (native_groupKey, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.Generic.IList<global::Java.Lang.Object> groupIDs = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_groupIDs, JniHandleOwnership.DoNotTransfer);
		__this.SetGroup (groupKey, groupIDs);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/method[@name='setGroup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.List']]"
	[Register ("setGroup", "(Ljava/lang/String;Ljava/util/List;)V", "GetSetGroup_Ljava_lang_String_Ljava_util_List_Handler")]
	public virtual unsafe void SetGroup (string groupKey, global::System.Collections.Generic.IList<global::Java.Lang.Object> groupIDs)
	{
		// Calls setGroup(String, List) with several group IDs. ToLocalJniHandle turns the IList
		// into a java.util.List local reference. Both local references are deleted in finally.
		// Example: a list of three IDs arrives in Java as one List holding three elements.
		const string __id = "setGroup.(Ljava/lang/String;Ljava/util/List;)V";
		IntPtr native_groupKey = JNIEnv.NewString (groupKey);
		IntPtr native_groupIDs = global::Android.Runtime.JavaList<global::Java.Lang.Object>.ToLocalJniHandle (groupIDs);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_groupKey);
			__args [1] = new JniArgumentValue (native_groupIDs);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_groupKey);
			JNIEnv.DeleteLocalRef (native_groupIDs);
			GC.KeepAlive (groupIDs);
		}
	}

	/// <summary>
	/// Holds the setServerURL callback delegate, built on demand.
	/// </summary>
	static Delegate cb_setServerURL_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetSetServerURL_Ljava_lang_String_Handler ()
	{
		if (cb_setServerURL_Ljava_lang_String_ == null)
			cb_setServerURL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetServerURL_Ljava_lang_String_);
		return cb_setServerURL_Ljava_lang_String_;
	}

	/// <summary>
	/// Reads the URL as a borrowed string and calls the managed SetServerURL.
	/// </summary>
	static void n_SetServerURL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serverURL)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string serverURL = JNIEnv.GetString (native_serverURL, JniHandleOwnership.DoNotTransfer);
		__this.SetServerURL (serverURL);
	}
#pragma warning restore 0169

	[Register ("setServerURL", "(Ljava/lang/String;)V", "GetSetServerURL_Ljava_lang_String_Handler")]
	public virtual unsafe void SetServerURL (string serverURL)
	{
		// Calls setServerURL with the URL as a new Java string reference, which finally deletes.
		// No check is made on the text here.
		const string __id = "setServerURL.(Ljava/lang/String;)V";
		IntPtr native_serverURL = JNIEnv.NewString (serverURL);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_serverURL);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_serverURL);
		}
	}

	/// <summary>
	/// Holds the setUseIpAddressForGeolocation callback delegate, built on demand.
	/// </summary>
	static Delegate cb_setUseIpAddressForGeolocation_Z;
#pragma warning disable 0169
	static Delegate GetSetUseIpAddressForGeolocation_ZHandler ()
	{
		if (cb_setUseIpAddressForGeolocation_Z == null)
			cb_setUseIpAddressForGeolocation_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUseIpAddressForGeolocation_Z);
		return cb_setUseIpAddressForGeolocation_Z;
	}

	/// <summary>
	/// Forwards the JNI boolean to the managed override unchanged.
	/// </summary>
	static void n_SetUseIpAddressForGeolocation_Z (IntPtr jnienv, IntPtr native__this, bool useIpAddressForGeolocation)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.SetUseIpAddressForGeolocation (useIpAddressForGeolocation);
	}
#pragma warning restore 0169

	[Register ("setUseIpAddressForGeolocation", "(Z)V", "GetSetUseIpAddressForGeolocation_ZHandler")]
	public virtual unsafe void SetUseIpAddressForGeolocation (bool useIpAddressForGeolocation)
	{
		// Passes one boolean. There is no reference to release, so no cleanup block is needed.
		const string __id = "setUseIpAddressForGeolocation.(Z)V";
		var __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (useIpAddressForGeolocation);
		_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
	}

	/// <summary>
	/// Holds the timeEvent callback delegate, built on demand.
	/// </summary>
	static Delegate cb_timeEvent_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetTimeEvent_Ljava_lang_String_Handler ()
	{
		if (cb_timeEvent_Ljava_lang_String_ == null)
			cb_timeEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_TimeEvent_Ljava_lang_String_);
		return cb_timeEvent_Ljava_lang_String_;
	}

	/// <summary>
	/// Reads the event name without taking ownership and calls the managed TimeEvent.
	/// </summary>
	static void n_TimeEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
		__this.TimeEvent (eventName);
	}
#pragma warning restore 0169

	[Register ("timeEvent", "(Ljava/lang/String;)V", "GetTimeEvent_Ljava_lang_String_Handler")]
	public virtual unsafe void TimeEvent (string eventName)
	{
		// Calls timeEvent(String). The local string reference is deleted in finally even if Java
		// throws.
		const string __id = "timeEvent.(Ljava/lang/String;)V";
		IntPtr native_eventName = JNIEnv.NewString (eventName);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_eventName);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_eventName);
		}
	}

	/// <summary>
	/// Holds the callback delegate for track(String), built on demand.
	/// </summary>
	static Delegate cb_track_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetTrack_Ljava_lang_String_Handler ()
	{
		if (cb_track_Ljava_lang_String_ == null)
			cb_track_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Track_Ljava_lang_String_);
		return cb_track_Ljava_lang_String_;
	}

	/// <summary>
	/// Java enters here for track(String) on a subclass-backed object and forwards only the event
	/// name.
	/// </summary>
	static void n_Track_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
		__this.Track (eventName);
	}
#pragma warning restore 0169

	[Register ("track", "(Ljava/lang/String;)V", "GetTrack_Ljava_lang_String_Handler")]
	public virtual unsafe void Track (string eventName)
	{
		// Calls track(String). The overloads that take properties are separate Java methods, each
		// with its own key.
		const string __id = "track.(Ljava/lang/String;)V";
		IntPtr native_eventName = JNIEnv.NewString (eventName);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_eventName);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_eventName);
		}
	}

	/// <summary>
	/// Holds the callback delegate for track(String, JSONObject), built on demand.
	/// </summary>
	static Delegate cb_track_Ljava_lang_String_Lorg_json_JSONObject_;
#pragma warning disable 0169
	static Delegate GetTrack_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
	{
		if (cb_track_Ljava_lang_String_Lorg_json_JSONObject_ == null)
			cb_track_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Track_Ljava_lang_String_Lorg_json_JSONObject_);
		return cb_track_Ljava_lang_String_Lorg_json_JSONObject_;
	}

	/// <summary>
	/// Converts the name and the properties object without taking ownership and calls the
	/// two-argument Track.
	/// </summary>
	static void n_Track_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName, IntPtr native_properties)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
		global::Org.Json.JSONObject properties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_properties, JniHandleOwnership.DoNotTransfer);
		__this.Track (eventName, properties);
	}
#pragma warning restore 0169

	[Register ("track", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "GetTrack_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
	public virtual unsafe void Track (string eventName, global::Org.Json.JSONObject properties)
	{
		// Calls track with an event name and a JSONObject. A null properties object becomes a Java
		// null, and only the name needs deleting afterwards.
		const string __id = "track.(Ljava/lang/String;Lorg/json/JSONObject;)V";
		IntPtr native_eventName = JNIEnv.NewString (eventName);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_eventName);
			__args [1] = new JniArgumentValue (properties == null ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_eventName);
			GC.KeepAlive (properties);
		}
	}

	/// <summary>
	/// Holds the callback delegate for the protected track(String, JSONObject, boolean).
	/// </summary>
	static Delegate cb_track_Ljava_lang_String_Lorg_json_JSONObject_Z;
#pragma warning disable 0169
	static Delegate GetTrack_Ljava_lang_String_Lorg_json_JSONObject_ZHandler ()
	{
		if (cb_track_Ljava_lang_String_Lorg_json_JSONObject_Z == null)
			cb_track_Ljava_lang_String_Lorg_json_JSONObject_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Track_Ljava_lang_String_Lorg_json_JSONObject_Z);
		return cb_track_Ljava_lang_String_Lorg_json_JSONObject_Z;
	}

	/// <summary>
	/// Forwards all three values, including the raw isAutomaticEvent boolean, to the protected
	/// Track.
	/// </summary>
	static void n_Track_Ljava_lang_String_Lorg_json_JSONObject_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName, IntPtr native_properties, bool isAutomaticEvent)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
		global::Org.Json.JSONObject properties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_properties, JniHandleOwnership.DoNotTransfer);
		__this.Track (eventName, properties, isAutomaticEvent);
	}
#pragma warning restore 0169

	[Register ("track", "(Ljava/lang/String;Lorg/json/JSONObject;Z)V", "GetTrack_Ljava_lang_String_Lorg_json_JSONObject_ZHandler")]
	protected virtual unsafe void Track (string eventName, global::Org.Json.JSONObject properties, bool isAutomaticEvent)
	{
		// Protected, so only subclasses can call or override it. The signature's Z passes
		// isAutomaticEvent as the third argument after the name and properties.
		const string __id = "track.(Ljava/lang/String;Lorg/json/JSONObject;Z)V";
		IntPtr native_eventName = JNIEnv.NewString (eventName);
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_eventName);
			__args [1] = new JniArgumentValue (properties == null ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
			__args [2] = new JniArgumentValue (isAutomaticEvent);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_eventName);
			GC.KeepAlive (properties);
		}
	}

	/// <summary>
	/// Holds the trackMap callback delegate, built on demand.
	/// </summary>
	static Delegate cb_trackMap_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
	static Delegate GetTrackMap_Ljava_lang_String_Ljava_util_Map_Handler ()
	{
		if (cb_trackMap_Ljava_lang_String_Ljava_util_Map_ == null)
			cb_trackMap_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackMap_Ljava_lang_String_Ljava_util_Map_);
		return cb_trackMap_Ljava_lang_String_Ljava_util_Map_;
	}

	/// <summary>
	/// Wraps the Java map as a dictionary without taking ownership and calls the managed TrackMap.
	/// </summary>
	static void n_TrackMap_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName, IntPtr native_properties)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_properties, JniHandleOwnership.DoNotTransfer);
		__this.TrackMap (eventName, properties);
	}
#pragma warning restore 0169

	[Register ("trackMap", "(Ljava/lang/String;Ljava/util/Map;)V", "GetTrackMap_Ljava_lang_String_Ljava_util_Map_Handler")]
	public virtual unsafe void TrackMap (string eventName, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties)
	{
		// Calls trackMap with properties given as a .NET dictionary. Both the name string and the
		// converted map are local references, so both are deleted in finally.
		const string __id = "trackMap.(Ljava/lang/String;Ljava/util/Map;)V";
		IntPtr native_eventName = JNIEnv.NewString (eventName);
		IntPtr native_properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (properties);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_eventName);
			__args [1] = new JniArgumentValue (native_properties);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_eventName);
			JNIEnv.DeleteLocalRef (native_properties);
			GC.KeepAlive (properties);
		}
	}

	/// <summary>
	/// Holds the trackWithGroups callback delegate, built on demand.
	/// </summary>
	static Delegate cb_trackWithGroups_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_;
#pragma warning disable 0169
	static Delegate GetTrackWithGroups_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Handler ()
	{
		if (cb_trackWithGroups_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ == null)
			cb_trackWithGroups_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackWithGroups_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_);
		return cb_trackWithGroups_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_;
	}

	/// <summary>
	/// Wraps both Java maps without taking ownership and passes the name, properties and groups to
	/// the managed override.
	/// </summary>
	static void n_TrackWithGroups_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName, IntPtr native_properties, IntPtr native_groups)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_properties, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> groups = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_groups, JniHandleOwnership.DoNotTransfer);
		__this.TrackWithGroups (eventName, properties, groups);
	}
#pragma warning restore 0169

	[Register ("trackWithGroups", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V", "GetTrackWithGroups_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Handler")]
	public virtual unsafe void TrackWithGroups (string eventName, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> groups)
	{
		// Calls trackWithGroups with two maps. The signature
		// (Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V puts properties before groups, so
		// slot 1 is properties and slot 2 is groups.
		const string __id = "trackWithGroups.(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V";
		// Three local references are created before the try, one for the name and one for each
		// map. Each is deleted once in finally after the call.
		IntPtr native_eventName = JNIEnv.NewString (eventName);
		IntPtr native_properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (properties);
		IntPtr native_groups = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (groups);
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_eventName);
			__args [1] = new JniArgumentValue (native_properties);
			__args [2] = new JniArgumentValue (native_groups);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_eventName);
			JNIEnv.DeleteLocalRef (native_properties);
			JNIEnv.DeleteLocalRef (native_groups);
			GC.KeepAlive (properties);
			GC.KeepAlive (groups);
		}
	}

	/// <summary>
	/// Holds the unregisterSuperProperty callback delegate, built on demand.
	/// </summary>
	static Delegate cb_unregisterSuperProperty_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetUnregisterSuperProperty_Ljava_lang_String_Handler ()
	{
		if (cb_unregisterSuperProperty_Ljava_lang_String_ == null)
			cb_unregisterSuperProperty_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UnregisterSuperProperty_Ljava_lang_String_);
		return cb_unregisterSuperProperty_Ljava_lang_String_;
	}

	/// <summary>
	/// Reads the property name without taking ownership and calls the managed
	/// UnregisterSuperProperty.
	/// </summary>
	static void n_UnregisterSuperProperty_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_superPropertyName)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string superPropertyName = JNIEnv.GetString (native_superPropertyName, JniHandleOwnership.DoNotTransfer);
		__this.UnregisterSuperProperty (superPropertyName);
	}
#pragma warning restore 0169

	[Register ("unregisterSuperProperty", "(Ljava/lang/String;)V", "GetUnregisterSuperProperty_Ljava_lang_String_Handler")]
	public virtual unsafe void UnregisterSuperProperty (string superPropertyName)
	{
		// Calls unregisterSuperProperty with one name. Its string reference is deleted in finally.
		const string __id = "unregisterSuperProperty.(Ljava/lang/String;)V";
		IntPtr native_superPropertyName = JNIEnv.NewString (superPropertyName);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_superPropertyName);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_superPropertyName);
		}
	}

	/// <summary>
	/// Holds the updateSuperProperties callback delegate, built on demand.
	/// </summary>
	static Delegate cb_updateSuperProperties_Lcom_mixpanel_android_mpmetrics_SuperPropertyUpdate_;
#pragma warning disable 0169
	static Delegate GetUpdateSuperProperties_Lcom_mixpanel_android_mpmetrics_SuperPropertyUpdate_Handler ()
	{
		if (cb_updateSuperProperties_Lcom_mixpanel_android_mpmetrics_SuperPropertyUpdate_ == null)
			cb_updateSuperProperties_Lcom_mixpanel_android_mpmetrics_SuperPropertyUpdate_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateSuperProperties_Lcom_mixpanel_android_mpmetrics_SuperPropertyUpdate_);
		return cb_updateSuperProperties_Lcom_mixpanel_android_mpmetrics_SuperPropertyUpdate_;
	}

	/// <summary>
	/// Wraps the incoming handle as ISuperPropertyUpdate, returning an existing managed peer if one
	/// is bound to it, and calls the managed override.
	/// </summary>
	static void n_UpdateSuperProperties_Lcom_mixpanel_android_mpmetrics_SuperPropertyUpdate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_update)
	{
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.ISuperPropertyUpdate update = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.ISuperPropertyUpdate> (native_update, JniHandleOwnership.DoNotTransfer);
		__this.UpdateSuperProperties (update);
	}
#pragma warning restore 0169

	[Register ("updateSuperProperties", "(Lcom/mixpanel/android/mpmetrics/SuperPropertyUpdate;)V", "GetUpdateSuperProperties_Lcom_mixpanel_android_mpmetrics_SuperPropertyUpdate_Handler")]
	public virtual unsafe void UpdateSuperProperties (global::Xam.Plugin.Mixpanel.Android.MPMetrics.ISuperPropertyUpdate update)
	{
		// Calls updateSuperProperties with the update object. The interface is cast to
		// Java.Lang.Object to reach its Handle, so a managed implementation must derive from
		// Java.Lang.Object; any other type makes the cast throw InvalidCastException.
		const string __id = "updateSuperProperties.(Lcom/mixpanel/android/mpmetrics/SuperPropertyUpdate;)V";
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (update == null ? IntPtr.Zero : ((global::Java.Lang.Object) update).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (update);
		}
	}

	/// <summary>
	/// Shared member table for com/mixpanel/android/mpmetrics/MixpanelAPI. Every instance and
	/// static call above resolves its Java method through it using the "name.signature" key. The
	/// class name must match the Java class exactly, or every lookup through this table fails.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/mpmetrics/MixpanelAPI", typeof (global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI));

	/// <summary>
	/// Wraps a Java object implementing MixpanelAPI$Group that has no managed peer of its own, such
	/// as the result of GetGroup. Unlike MixpanelAPI, it calls Java through raw JNI: it holds a
	/// global reference to the object's runtime class and looks up each method ID against that
	/// class on first use.
	/// </summary>
	[global::Android.Runtime.Register ("com/mixpanel/android/mpmetrics/MixpanelAPI$Group", DoNotGenerateAcw=true)]
	internal class IGroupInvoker : global::Java.Lang.Object, IGroup {
		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is created in the constructor
		/// and released in Dispose. It must be global, not local, because a local reference does
		/// not outlive the JNI frame that made it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle for the Group interface type itself, used by Validate to check the incoming
		/// object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns this invoker's own member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the runtime class of the wrapped object, not the interface, since that class is
		/// what the method IDs below are looked up against.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type that pairs with ThresholdClass for this invoker.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hides the base GetObject so callers get an IGroup directly. It returns an existing peer
		/// for the handle when one exists.
		/// </summary>
		public static new IGroup GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGroup> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base(...) argument, so it checks the handle before the base constructor
		/// takes ownership of it. Example: a handle to a java.lang.String raises
		/// InvalidCastException naming java.lang.String and
		/// com.mixpanel.android.mpmetrics.MixpanelAPI.Group.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				            JNIEnv.GetClassNameFromInstance (handle), "com.mixpanel.android.mpmetrics.MixpanelAPI.Group"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference and zeroes the field, so a second Dispose skips the
		/// delete. base.Dispose then releases the wrapped object itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference to the object's class. It is promoted to a
		/// global one for class_ref, and the local one is deleted right away so it does not pile up
		/// in the local table.
		/// </summary>
		public IGroupInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Holds the deleteGroup callback delegate. It is used when a managed class implements
		/// IGroup and Java calls deleteGroup on its Java counterpart.
		/// </summary>
		static Delegate cb_deleteGroup;
#pragma warning disable 0169
		/// <summary>
		/// Builds the n_DeleteGroup delegate once. The IGroup Register attribute points the runtime
		/// at this handler on IGroupInvoker by type and assembly name.
		/// </summary>
		static Delegate GetDeleteGroupHandler ()
		{
			if (cb_deleteGroup == null)
				cb_deleteGroup = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DeleteGroup);
			return cb_deleteGroup;
		}

		/// <summary>
		/// Looks up the managed IGroup implementation behind the Java object without taking
		/// ownership and calls its DeleteGroup.
		/// </summary>
		static void n_DeleteGroup (IntPtr jnienv, IntPtr native__this)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DeleteGroup ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for deleteGroup, cached per wrapper. Zero means it has not been looked up yet.
		/// It stays valid as long as class_ref keeps the class loaded.
		/// </summary>
		IntPtr id_deleteGroup;
		/// <summary>
		/// Looks up the method ID on first use, then makes a virtual JNI call on the wrapped object
		/// with no arguments.
		/// </summary>
		public unsafe void DeleteGroup ()
		{
			if (id_deleteGroup == IntPtr.Zero)
				id_deleteGroup = JNIEnv.GetMethodID (class_ref, "deleteGroup", "()V");
			JNIEnv.CallVoidMethod (Handle, id_deleteGroup);
		}

		/// <summary>
		/// Holds the Group.remove callback delegate, built on demand.
		/// </summary>
		static Delegate cb_remove_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetRemove_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_remove_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_remove_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Remove_Ljava_lang_String_Ljava_lang_Object_);
			return cb_remove_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Converts the name and value without taking ownership and calls the managed Remove.
		/// </summary>
		static void n_Remove_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Remove (name, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for remove(String, Object), zero until the first call.
		/// </summary>
		IntPtr id_remove_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Fills a two-slot JValue array with a new string reference and the value's handle, or
		/// zero for null. After Java returns it deletes the string reference. The value's handle is
		/// borrowed, so it is not deleted.
		/// </summary>
		public unsafe void Remove (string name, global::Java.Lang.Object value)
		{
			if (id_remove_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_remove_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "remove", "(Ljava/lang/String;Ljava/lang/Object;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_name);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_remove_Ljava_lang_String_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Holds the callback delegate for Group.set(String, Object), built on demand.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSet_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_set_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_set_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_Ljava_lang_Object_);
			return cb_set_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Converts the property name and value without taking ownership and calls the managed Set.
		/// </summary>
		static void n_Set_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_propertyName, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string propertyName = JNIEnv.GetString (native_propertyName, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Set (propertyName, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for set(String, Object). The one-argument set has its own field because
		/// its JNI signature differs.
		/// </summary>
		IntPtr id_set_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Sets one property: the name goes as a new local string, deleted once the call returns,
		/// and the value as its existing handle.
		/// </summary>
		public unsafe void Set (string propertyName, global::Java.Lang.Object value)
		{
			if (id_set_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_set_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;Ljava/lang/Object;)V");
			IntPtr native_propertyName = JNIEnv.NewString (propertyName);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_propertyName);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_set_Ljava_lang_String_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_propertyName);
		}

		/// <summary>
		/// Holds the callback delegate for Group.set(JSONObject), built on demand.
		/// </summary>
		static Delegate cb_set_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSet_Lorg_json_JSONObject_Handler ()
		{
			if (cb_set_Lorg_json_JSONObject_ == null)
				cb_set_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Set_Lorg_json_JSONObject_);
			return cb_set_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Wraps the JSONObject handle without taking ownership and calls the managed Set overload.
		/// </summary>
		static void n_Set_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject properties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.Set (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for set(JSONObject). It shares the Java name set with the two-argument
		/// form but not its ID.
		/// </summary>
		IntPtr id_set_Lorg_json_JSONObject_;
		/// <summary>
		/// Passes the JSONObject's existing handle, or zero for null. No new reference is made, so
		/// nothing is deleted after the call.
		/// </summary>
		public unsafe void Set (global::Org.Json.JSONObject properties)
		{
			if (id_set_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_set_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "set", "(Lorg/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (properties == null ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
			JNIEnv.CallVoidMethod (Handle, id_set_Lorg_json_JSONObject_, __args);
		}

		/// <summary>
		/// Holds the Group.setMap callback delegate, built on demand.
		/// </summary>
		static Delegate cb_setMap_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetMap_Ljava_util_Map_Handler ()
		{
			if (cb_setMap_Ljava_util_Map_ == null)
				cb_setMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMap_Ljava_util_Map_);
			return cb_setMap_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the Java map as a dictionary without taking ownership and calls the managed
		/// SetMap.
		/// </summary>
		static void n_SetMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.SetMap (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setMap, zero until first use.
		/// </summary>
		IntPtr id_setMap_Ljava_util_Map_;
		/// <summary>
		/// Converts the dictionary to a java.util.Map local reference, passes it to setMap, and
		/// deletes that reference once Java returns.
		/// </summary>
		public unsafe void SetMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties)
		{
			if (id_setMap_Ljava_util_Map_ == IntPtr.Zero)
				id_setMap_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setMap", "(Ljava/util/Map;)V");
			IntPtr native_properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (properties);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_properties);
			JNIEnv.CallVoidMethod (Handle, id_setMap_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_properties);
		}

		/// <summary>
		/// Holds the callback delegate for Group.setOnce(String, Object), built on demand.
		/// </summary>
		static Delegate cb_setOnce_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetOnce_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_setOnce_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_setOnce_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnce_Ljava_lang_String_Ljava_lang_Object_);
			return cb_setOnce_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Converts the name and value without taking ownership and calls the managed SetOnce.
		/// </summary>
		static void n_SetOnce_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_propertyName, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string propertyName = JNIEnv.GetString (native_propertyName, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.SetOnce (propertyName, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setOnce(String, Object).
		/// </summary>
		IntPtr id_setOnce_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Same argument layout as Set(string, Object) but calls setOnce. Only the method name in
		/// the lookup differs.
		/// </summary>
		public unsafe void SetOnce (string propertyName, global::Java.Lang.Object value)
		{
			if (id_setOnce_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_setOnce_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setOnce", "(Ljava/lang/String;Ljava/lang/Object;)V");
			IntPtr native_propertyName = JNIEnv.NewString (propertyName);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_propertyName);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnce_Ljava_lang_String_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_propertyName);
		}

		/// <summary>
		/// Holds the callback delegate for Group.setOnce(JSONObject), built on demand.
		/// </summary>
		static Delegate cb_setOnce_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSetOnce_Lorg_json_JSONObject_Handler ()
		{
			if (cb_setOnce_Lorg_json_JSONObject_ == null)
				cb_setOnce_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnce_Lorg_json_JSONObject_);
			return cb_setOnce_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Wraps the JSONObject handle without taking ownership and calls the managed SetOnce
		/// overload.
		/// </summary>
		static void n_SetOnce_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject properties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.SetOnce (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setOnce(JSONObject).
		/// </summary>
		IntPtr id_setOnce_Lorg_json_JSONObject_;
		/// <summary>
		/// Passes the JSONObject's handle, or zero for null. No reference is created, so there is
		/// nothing to free.
		/// </summary>
		public unsafe void SetOnce (global::Org.Json.JSONObject properties)
		{
			if (id_setOnce_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setOnce_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setOnce", "(Lorg/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (properties == null ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnce_Lorg_json_JSONObject_, __args);
		}

		/// <summary>
		/// Holds the Group.setOnceMap callback delegate, built on demand.
		/// </summary>
		static Delegate cb_setOnceMap_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetOnceMap_Ljava_util_Map_Handler ()
		{
			if (cb_setOnceMap_Ljava_util_Map_ == null)
				cb_setOnceMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnceMap_Ljava_util_Map_);
			return cb_setOnceMap_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the Java map without taking ownership and calls the managed SetOnceMap.
		/// </summary>
		static void n_SetOnceMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.SetOnceMap (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setOnceMap.
		/// </summary>
		IntPtr id_setOnceMap_Ljava_util_Map_;
		/// <summary>
		/// Converts the dictionary to a Java map reference, calls setOnceMap, then deletes the
		/// reference.
		/// </summary>
		public unsafe void SetOnceMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties)
		{
			if (id_setOnceMap_Ljava_util_Map_ == IntPtr.Zero)
				id_setOnceMap_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setOnceMap", "(Ljava/util/Map;)V");
			IntPtr native_properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (properties);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_properties);
			JNIEnv.CallVoidMethod (Handle, id_setOnceMap_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_properties);
		}

		/// <summary>
		/// Holds the Group.union callback delegate, built on demand.
		/// </summary>
		static Delegate cb_union_Ljava_lang_String_Lorg_json_JSONArray_;
#pragma warning disable 0169
		static Delegate GetUnion_Ljava_lang_String_Lorg_json_JSONArray_Handler ()
		{
			if (cb_union_Ljava_lang_String_Lorg_json_JSONArray_ == null)
				cb_union_Ljava_lang_String_Lorg_json_JSONArray_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Union_Ljava_lang_String_Lorg_json_JSONArray_);
			return cb_union_Ljava_lang_String_Lorg_json_JSONArray_;
		}

		/// <summary>
		/// Converts the name and the JSONArray without taking ownership and calls the managed
		/// Union.
		/// </summary>
		static void n_Union_Ljava_lang_String_Lorg_json_JSONArray_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONArray value = global::Java.Lang.Object.GetObject<global::Org.Json.JSONArray> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Union (name, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for union(String, JSONArray).
		/// </summary>
		IntPtr id_union_Ljava_lang_String_Lorg_json_JSONArray_;
		/// <summary>
		/// The name goes as a new local string that is deleted after the call, and the JSONArray as
		/// its existing handle, or zero for null.
		/// </summary>
		public unsafe void Union (string name, global::Org.Json.JSONArray value)
		{
			if (id_union_Ljava_lang_String_Lorg_json_JSONArray_ == IntPtr.Zero)
				id_union_Ljava_lang_String_Lorg_json_JSONArray_ = JNIEnv.GetMethodID (class_ref, "union", "(Ljava/lang/String;Lorg/json/JSONArray;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_name);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_union_Ljava_lang_String_Lorg_json_JSONArray_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Holds the Group.unset callback delegate, built on demand.
		/// </summary>
		static Delegate cb_unset_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetUnset_Ljava_lang_String_Handler ()
		{
			if (cb_unset_Ljava_lang_String_ == null)
				cb_unset_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unset_Ljava_lang_String_);
			return cb_unset_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the name without taking ownership and calls the managed Unset.
		/// </summary>
		static void n_Unset_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			__this.Unset (name);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for unset(String).
		/// </summary>
		IntPtr id_unset_Ljava_lang_String_;
		/// <summary>
		/// Sends one new string reference to unset and deletes it when the call returns.
		/// </summary>
		public unsafe void Unset (string name)
		{
			if (id_unset_Ljava_lang_String_ == IntPtr.Zero)
				id_unset_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "unset", "(Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_name);
			JNIEnv.CallVoidMethod (Handle, id_unset_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Member table for the nested Java type MixpanelAPI$Group. JNI uses $ for nested classes,
		/// so the name must keep that form.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/mpmetrics/MixpanelAPI$Group", typeof (IGroupInvoker));
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']"
	[Register ("com/mixpanel/android/mpmetrics/MixpanelAPI$Group", "", "Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker")]
	public interface IGroup : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='deleteGroup' and count(parameter)=0]"
		[Register ("deleteGroup", "()V", "GetDeleteGroupHandler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void DeleteGroup ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='remove' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("remove", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetRemove_Ljava_lang_String_Ljava_lang_Object_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void Remove (string name, global::Java.Lang.Object value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("set", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSet_Ljava_lang_String_Ljava_lang_Object_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void Set (string propertyName, global::Java.Lang.Object value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='set' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("set", "(Lorg/json/JSONObject;)V", "GetSet_Lorg_json_JSONObject_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void Set (global::Org.Json.JSONObject properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='setMap' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, ? extends java.lang.Object&gt;']]"
		[Register ("setMap", "(Ljava/util/Map;)V", "GetSetMap_Ljava_util_Map_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void SetMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='setOnce' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("setOnce", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetOnce_Ljava_lang_String_Ljava_lang_Object_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void SetOnce (string propertyName, global::Java.Lang.Object value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='setOnce' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("setOnce", "(Lorg/json/JSONObject;)V", "GetSetOnce_Lorg_json_JSONObject_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void SetOnce (global::Org.Json.JSONObject properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='setOnceMap' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, ? extends java.lang.Object&gt;']]"
		[Register ("setOnceMap", "(Ljava/util/Map;)V", "GetSetOnceMap_Ljava_util_Map_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void SetOnceMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='union' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONArray']]"
		[Register ("union", "(Ljava/lang/String;Lorg/json/JSONArray;)V", "GetUnion_Ljava_lang_String_Lorg_json_JSONArray_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void Union (string name, global::Org.Json.JSONArray value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.Group']/method[@name='unset' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("unset", "(Ljava/lang/String;)V", "GetUnset_Ljava_lang_String_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IGroupInvoker, Xam.Plugin.Mixpanel.Android")]
		void Unset (string name);

	}

	/// <summary>
	/// Wraps a Java object implementing MixpanelAPI$People that has no managed peer, such as the
	/// result of MixpanelAPI.People or WithIdentity. It uses the same raw-JNI pattern as
	/// IGroupInvoker: a global class reference plus per-instance method IDs looked up on first use.
	/// </summary>
	[global::Android.Runtime.Register ("com/mixpanel/android/mpmetrics/MixpanelAPI$People", DoNotGenerateAcw=true)]
	internal class IPeopleInvoker : global::Java.Lang.Object, IPeople {
		/// <summary>
		/// Global reference to the runtime class of the wrapped People object. It is created in the
		/// constructor and freed in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle for the People interface type, used by Validate to reject objects of other types.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns this invoker's member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the wrapped object's runtime class, which the method IDs below are resolved
		/// against.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass for this invoker.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hides the base GetObject so callers get an IPeople, reusing an existing peer when one
		/// exists.
		/// </summary>
		public static new IPeople GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPeople> (handle, transfer);
		}

		/// <summary>
		/// Evaluated inside base(...), so a handle that is not a People instance throws
		/// InvalidCastException before the base constructor takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				            JNIEnv.GetClassNameFromInstance (handle), "com.mixpanel.android.mpmetrics.MixpanelAPI.People"));
			return handle;
		}

		/// <summary>
		/// Frees the global class reference once, zeroes the field so a repeated Dispose skips the
		/// delete, then lets the base release the object.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Turns the local class reference from GetObjectClass into a global one and deletes the
		/// local one at once.
		/// </summary>
		public IPeopleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Holds the People.getDistinctId callback delegate. The Obsolete marks on the handler and
		/// callback make compile-time uses warn, but the runtime still finds the handler by name.
		/// </summary>
		static Delegate cb_getDistinctId;
#pragma warning disable 0169
		[System.Obsolete]
		static Delegate GetGetDistinctIdHandler ()
		{
			if (cb_getDistinctId == null)
				cb_getDistinctId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDistinctId);
			return cb_getDistinctId;
		}

		/// <summary>
		/// Looks up the managed IPeople behind the Java object and returns its DistinctId as a new
		/// local string, or zero for null.
		/// </summary>
		[System.Obsolete]
		static IntPtr n_GetDistinctId (IntPtr jnienv, IntPtr native__this)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.DistinctId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getDistinctId, zero until the first read.
		/// </summary>
		IntPtr id_getDistinctId;
		/// <summary>
		/// Reads the People object's own distinct ID. CallObjectMethod returns a local reference
		/// that GetString consumes and deletes because of TransferLocalRef.
		/// </summary>
		public string DistinctId {
			get {
				if (id_getDistinctId == IntPtr.Zero)
					id_getDistinctId = JNIEnv.GetMethodID (class_ref, "getDistinctId", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDistinctId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the isIdentified callback delegate, built on demand.
		/// </summary>
		static Delegate cb_isIdentified;
#pragma warning disable 0169
		static Delegate GetIsIdentifiedHandler ()
		{
			if (cb_isIdentified == null)
				cb_isIdentified = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsIdentified);
			return cb_isIdentified;
		}

		/// <summary>
		/// Returns the managed implementation's IsIdentified value to Java as a boolean.
		/// </summary>
		static bool n_IsIdentified (IntPtr jnienv, IntPtr native__this)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsIdentified;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for isIdentified.
		/// </summary>
		IntPtr id_isIdentified;
		/// <summary>
		/// Calls isIdentified()Z on the wrapped object. The jboolean result converts straight to
		/// bool.
		/// </summary>
		public bool IsIdentified {
			get {
				if (id_isIdentified == IntPtr.Zero)
					id_isIdentified = JNIEnv.GetMethodID (class_ref, "isIdentified", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isIdentified);
			}
		}

		/// <summary>
		/// Holds the People.append callback delegate, built on demand.
		/// </summary>
		static Delegate cb_append_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetAppend_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_append_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_append_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Append_Ljava_lang_String_Ljava_lang_Object_);
			return cb_append_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Converts the name and value without taking ownership and calls the managed Append.
		/// </summary>
		static void n_Append_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Append (name, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for append(String, Object).
		/// </summary>
		IntPtr id_append_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Sends the name as a new string reference, deleted after the call, and the value as its
		/// existing handle or zero.
		/// </summary>
		public unsafe void Append (string name, global::Java.Lang.Object value)
		{
			if (id_append_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_append_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "append", "(Ljava/lang/String;Ljava/lang/Object;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_name);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_append_Ljava_lang_String_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Holds the clearCharges callback delegate, built on demand.
		/// </summary>
		static Delegate cb_clearCharges;
#pragma warning disable 0169
		static Delegate GetClearChargesHandler ()
		{
			if (cb_clearCharges == null)
				cb_clearCharges = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearCharges);
			return cb_clearCharges;
		}

		/// <summary>
		/// Forwards clearCharges from Java to the managed IPeople implementation.
		/// </summary>
		static void n_ClearCharges (IntPtr jnienv, IntPtr native__this)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearCharges ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for clearCharges.
		/// </summary>
		IntPtr id_clearCharges;
		/// <summary>
		/// Looks up the method ID once, then calls clearCharges with no arguments.
		/// </summary>
		public unsafe void ClearCharges ()
		{
			if (id_clearCharges == IntPtr.Zero)
				id_clearCharges = JNIEnv.GetMethodID (class_ref, "clearCharges", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clearCharges);
		}

		/// <summary>
		/// Holds the deleteUser callback delegate, built on demand.
		/// </summary>
		static Delegate cb_deleteUser;
#pragma warning disable 0169
		static Delegate GetDeleteUserHandler ()
		{
			if (cb_deleteUser == null)
				cb_deleteUser = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DeleteUser);
			return cb_deleteUser;
		}

		/// <summary>
		/// Forwards deleteUser from Java to the managed IPeople implementation.
		/// </summary>
		static void n_DeleteUser (IntPtr jnienv, IntPtr native__this)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DeleteUser ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for deleteUser.
		/// </summary>
		IntPtr id_deleteUser;
		/// <summary>
		/// Looks up the method ID once, then calls deleteUser with no arguments.
		/// </summary>
		public unsafe void DeleteUser ()
		{
			if (id_deleteUser == IntPtr.Zero)
				id_deleteUser = JNIEnv.GetMethodID (class_ref, "deleteUser", "()V");
			JNIEnv.CallVoidMethod (Handle, id_deleteUser);
		}

		/// <summary>
		/// Holds the People.identify callback delegate. It carries Obsolete, matching the Obsolete
		/// mark on IPeople.Identify.
		/// </summary>
		static Delegate cb_identify_Ljava_lang_String_;
#pragma warning disable 0169
		[System.Obsolete]
		static Delegate GetIdentify_Ljava_lang_String_Handler ()
		{
			if (cb_identify_Ljava_lang_String_ == null)
				cb_identify_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Identify_Ljava_lang_String_);
			return cb_identify_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the ID without taking ownership and calls the managed Identify. Java still reaches
		/// it despite the Obsolete attribute.
		/// </summary>
		[System.Obsolete]
		static void n_Identify_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_distinctId)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string distinctId = JNIEnv.GetString (native_distinctId, JniHandleOwnership.DoNotTransfer);
			__this.Identify (distinctId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for identify(String).
		/// </summary>
		IntPtr id_identify_Ljava_lang_String_;
		/// <summary>
		/// Sends the ID as a new local string and deletes it once identify returns.
		/// </summary>
		public unsafe void Identify (string distinctId)
		{
			if (id_identify_Ljava_lang_String_ == IntPtr.Zero)
				id_identify_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "identify", "(Ljava/lang/String;)V");
			IntPtr native_distinctId = JNIEnv.NewString (distinctId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_distinctId);
			JNIEnv.CallVoidMethod (Handle, id_identify_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_distinctId);
		}

		/// <summary>
		/// Holds the callback delegate for increment(String, double), built on demand.
		/// </summary>
		static Delegate cb_increment_Ljava_lang_String_D;
#pragma warning disable 0169
		static Delegate GetIncrement_Ljava_lang_String_DHandler ()
		{
			if (cb_increment_Ljava_lang_String_D == null)
				cb_increment_Ljava_lang_String_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, double>) n_Increment_Ljava_lang_String_D);
			return cb_increment_Ljava_lang_String_D;
		}

		/// <summary>
		/// The double arrives as a JNI jdouble and is passed on unchanged. Only the name needs
		/// converting.
		/// </summary>
		static void n_Increment_Ljava_lang_String_D (IntPtr jnienv, IntPtr native__this, IntPtr native_name, double increment)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			__this.Increment (name, increment);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for increment(String, double). The map overload has its own field
		/// because its signature differs.
		/// </summary>
		IntPtr id_increment_Ljava_lang_String_D;
		/// <summary>
		/// The D in (Ljava/lang/String;D)V is a Java double held directly in the second JValue.
		/// Example: Increment("count", 2.5) sends a new string for "count" and the double 2.5, then
		/// deletes the string reference.
		/// </summary>
		public unsafe void Increment (string name, double increment)
		{
			if (id_increment_Ljava_lang_String_D == IntPtr.Zero)
				id_increment_Ljava_lang_String_D = JNIEnv.GetMethodID (class_ref, "increment", "(Ljava/lang/String;D)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_name);
			__args [1] = new JValue (increment);
			JNIEnv.CallVoidMethod (Handle, id_increment_Ljava_lang_String_D, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Holds the callback delegate for increment(Map), built on demand.
		/// </summary>
		static Delegate cb_increment_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetIncrement_Ljava_util_Map_Handler ()
		{
			if (cb_increment_Ljava_util_Map_ == null)
				cb_increment_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Increment_Ljava_util_Map_);
			return cb_increment_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the Java map as IDictionary&lt;string, Java.Lang.Number&gt; without taking
		/// ownership and calls the map overload of Increment.
		/// </summary>
		static void n_Increment_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Number> properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Number>.FromJniHandle (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.Increment (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for increment(Map).
		/// </summary>
		IntPtr id_increment_Ljava_util_Map_;
		/// <summary>
		/// Converts a dictionary of name to Java number into a java.util.Map local reference, calls
		/// increment, and deletes the reference afterwards. Values must be Java.Lang.Number
		/// wrappers, such as Java.Lang.Double or Java.Lang.Integer, rather than C# numbers.
		/// </summary>
		public unsafe void Increment (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Number> properties)
		{
			if (id_increment_Ljava_util_Map_ == IntPtr.Zero)
				id_increment_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "increment", "(Ljava/util/Map;)V");
			IntPtr native_properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Number>.ToLocalJniHandle (properties);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_properties);
			JNIEnv.CallVoidMethod (Handle, id_increment_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_properties);
		}

		/// <summary>
		/// Holds the People.merge callback delegate, built on demand.
		/// </summary>
		static Delegate cb_merge_Ljava_lang_String_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetMerge_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_merge_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_merge_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Merge_Ljava_lang_String_Lorg_json_JSONObject_);
			return cb_merge_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Converts the name and the JSONObject without taking ownership and calls the managed
		/// Merge.
		/// </summary>
		static void n_Merge_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_updates)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject updates = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_updates, JniHandleOwnership.DoNotTransfer);
			__this.Merge (name, updates);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for merge(String, JSONObject).
		/// </summary>
		IntPtr id_merge_Ljava_lang_String_Lorg_json_JSONObject_;
		/// <summary>
		/// Sends the name as a new string, deleted after the call, and updates as its existing
		/// handle or zero.
		/// </summary>
		public unsafe void Merge (string name, global::Org.Json.JSONObject updates)
		{
			if (id_merge_Ljava_lang_String_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_merge_Ljava_lang_String_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "merge", "(Ljava/lang/String;Lorg/json/JSONObject;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_name);
			__args [1] = new JValue (updates == null ? IntPtr.Zero : ((global::Java.Lang.Object) updates).Handle);
			JNIEnv.CallVoidMethod (Handle, id_merge_Ljava_lang_String_Lorg_json_JSONObject_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Holds the People.remove callback delegate, built on demand.
		/// </summary>
		static Delegate cb_remove_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetRemove_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_remove_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_remove_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Remove_Ljava_lang_String_Ljava_lang_Object_);
			return cb_remove_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Converts the name and value without taking ownership and calls the managed Remove.
		/// </summary>
		static void n_Remove_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Remove (name, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for People.remove. It is separate from the Group one because each
		/// invoker caches its own IDs.
		/// </summary>
		IntPtr id_remove_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Same layout as Group.Remove: a new string reference for the name that is freed after the
		/// call, and the value's borrowed handle.
		/// </summary>
		public unsafe void Remove (string name, global::Java.Lang.Object value)
		{
			if (id_remove_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_remove_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "remove", "(Ljava/lang/String;Ljava/lang/Object;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_name);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_remove_Ljava_lang_String_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Holds the callback delegate for People.set(String, Object), built on demand.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSet_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_set_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_set_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_Ljava_lang_Object_);
			return cb_set_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Converts the property name and value without taking ownership and calls the managed Set.
		/// </summary>
		static void n_Set_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_propertyName, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string propertyName = JNIEnv.GetString (native_propertyName, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Set (propertyName, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for set(String, Object).
		/// </summary>
		IntPtr id_set_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Sets one People property: the name goes as a temporary string reference, deleted once
		/// set returns, and the value as its own handle.
		/// </summary>
		public unsafe void Set (string propertyName, global::Java.Lang.Object value)
		{
			if (id_set_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_set_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;Ljava/lang/Object;)V");
			IntPtr native_propertyName = JNIEnv.NewString (propertyName);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_propertyName);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_set_Ljava_lang_String_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_propertyName);
		}

		/// <summary>
		/// Holds the callback delegate for People.set(JSONObject), built on demand.
		/// </summary>
		static Delegate cb_set_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSet_Lorg_json_JSONObject_Handler ()
		{
			if (cb_set_Lorg_json_JSONObject_ == null)
				cb_set_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Set_Lorg_json_JSONObject_);
			return cb_set_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Wraps the JSONObject handle without taking ownership and calls the managed Set overload.
		/// </summary>
		static void n_Set_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject properties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.Set (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for set(JSONObject).
		/// </summary>
		IntPtr id_set_Lorg_json_JSONObject_;
		/// <summary>
		/// Passes the JSONObject handle, or zero. No reference is created, so nothing is deleted.
		/// </summary>
		public unsafe void Set (global::Org.Json.JSONObject properties)
		{
			if (id_set_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_set_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "set", "(Lorg/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (properties == null ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
			JNIEnv.CallVoidMethod (Handle, id_set_Lorg_json_JSONObject_, __args);
		}

		/// <summary>
		/// Holds the People.setMap callback delegate, built on demand.
		/// </summary>
		static Delegate cb_setMap_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetMap_Ljava_util_Map_Handler ()
		{
			if (cb_setMap_Ljava_util_Map_ == null)
				cb_setMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMap_Ljava_util_Map_);
			return cb_setMap_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the Java map without taking ownership and calls the managed SetMap.
		/// </summary>
		static void n_SetMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.SetMap (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setMap.
		/// </summary>
		IntPtr id_setMap_Ljava_util_Map_;
		/// <summary>
		/// Turns the dictionary into a Java map reference, calls setMap, then deletes that
		/// reference.
		/// </summary>
		public unsafe void SetMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties)
		{
			if (id_setMap_Ljava_util_Map_ == IntPtr.Zero)
				id_setMap_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setMap", "(Ljava/util/Map;)V");
			IntPtr native_properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (properties);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_properties);
			JNIEnv.CallVoidMethod (Handle, id_setMap_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_properties);
		}

		/// <summary>
		/// Holds the callback delegate for People.setOnce(String, Object), built on demand.
		/// </summary>
		static Delegate cb_setOnce_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetOnce_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_setOnce_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_setOnce_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnce_Ljava_lang_String_Ljava_lang_Object_);
			return cb_setOnce_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Converts the name and value without taking ownership and calls the managed SetOnce.
		/// </summary>
		static void n_SetOnce_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_propertyName, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string propertyName = JNIEnv.GetString (native_propertyName, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.SetOnce (propertyName, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setOnce(String, Object).
		/// </summary>
		IntPtr id_setOnce_Ljava_lang_String_Ljava_lang_Object_;
		/// <summary>
		/// Same layout as Set(string, Object) but aimed at setOnce. The temporary name string is
		/// deleted after the call.
		/// </summary>
		public unsafe void SetOnce (string propertyName, global::Java.Lang.Object value)
		{
			if (id_setOnce_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_setOnce_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setOnce", "(Ljava/lang/String;Ljava/lang/Object;)V");
			IntPtr native_propertyName = JNIEnv.NewString (propertyName);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_propertyName);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnce_Ljava_lang_String_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_propertyName);
		}

		/// <summary>
		/// Holds the callback delegate for People.setOnce(JSONObject), built on demand.
		/// </summary>
		static Delegate cb_setOnce_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSetOnce_Lorg_json_JSONObject_Handler ()
		{
			if (cb_setOnce_Lorg_json_JSONObject_ == null)
				cb_setOnce_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnce_Lorg_json_JSONObject_);
			return cb_setOnce_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Wraps the JSONObject handle without taking ownership and calls the managed SetOnce
		/// overload.
		/// </summary>
		static void n_SetOnce_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject properties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.SetOnce (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setOnce(JSONObject).
		/// </summary>
		IntPtr id_setOnce_Lorg_json_JSONObject_;
		/// <summary>
		/// Passes the JSONObject's existing handle, or zero, with nothing to release afterwards.
		/// </summary>
		public unsafe void SetOnce (global::Org.Json.JSONObject properties)
		{
			if (id_setOnce_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_setOnce_Lorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "setOnce", "(Lorg/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (properties == null ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setOnce_Lorg_json_JSONObject_, __args);
		}

		/// <summary>
		/// Holds the People.setOnceMap callback delegate, built on demand.
		/// </summary>
		static Delegate cb_setOnceMap_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetOnceMap_Ljava_util_Map_Handler ()
		{
			if (cb_setOnceMap_Ljava_util_Map_ == null)
				cb_setOnceMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnceMap_Ljava_util_Map_);
			return cb_setOnceMap_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the Java map without taking ownership and calls the managed SetOnceMap.
		/// </summary>
		static void n_SetOnceMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.SetOnceMap (properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setOnceMap.
		/// </summary>
		IntPtr id_setOnceMap_Ljava_util_Map_;
		/// <summary>
		/// Converts the dictionary to a Java map reference, calls setOnceMap, and deletes the
		/// reference.
		/// </summary>
		public unsafe void SetOnceMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties)
		{
			if (id_setOnceMap_Ljava_util_Map_ == IntPtr.Zero)
				id_setOnceMap_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setOnceMap", "(Ljava/util/Map;)V");
			IntPtr native_properties = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (properties);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_properties);
			JNIEnv.CallVoidMethod (Handle, id_setOnceMap_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_properties);
		}

		/// <summary>
		/// Holds the trackCharge callback delegate. Its Action shape puts the double before the
		/// properties handle, matching (DLorg/json/JSONObject;)V.
		/// </summary>
		static Delegate cb_trackCharge_DLorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetTrackCharge_DLorg_json_JSONObject_Handler ()
		{
			if (cb_trackCharge_DLorg_json_JSONObject_ == null)
				cb_trackCharge_DLorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double, IntPtr>) n_TrackCharge_DLorg_json_JSONObject_);
			return cb_trackCharge_DLorg_json_JSONObject_;
		}

		/// <summary>
		/// Passes the raw jdouble amount through and wraps the properties without taking ownership
		/// before calling the managed TrackCharge.
		/// </summary>
		static void n_TrackCharge_DLorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, double amount, IntPtr native_properties)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject properties = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_properties, JniHandleOwnership.DoNotTransfer);
			__this.TrackCharge (amount, properties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for trackCharge.
		/// </summary>
		IntPtr id_trackCharge_DLorg_json_JSONObject_;
		/// <summary>
		/// The amount goes first as a Java double and the properties as an existing handle or zero.
		/// No new reference is made, so nothing is deleted. Example: TrackCharge(9.99, null) sends
		/// 9.99 and a Java null.
		/// </summary>
		public unsafe void TrackCharge (double amount, global::Org.Json.JSONObject properties)
		{
			if (id_trackCharge_DLorg_json_JSONObject_ == IntPtr.Zero)
				id_trackCharge_DLorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "trackCharge", "(DLorg/json/JSONObject;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (amount);
			__args [1] = new JValue (properties == null ? IntPtr.Zero : ((global::Java.Lang.Object) properties).Handle);
			JNIEnv.CallVoidMethod (Handle, id_trackCharge_DLorg_json_JSONObject_, __args);
		}

		/// <summary>
		/// Holds the People.union callback delegate, built on demand.
		/// </summary>
		static Delegate cb_union_Ljava_lang_String_Lorg_json_JSONArray_;
#pragma warning disable 0169
		static Delegate GetUnion_Ljava_lang_String_Lorg_json_JSONArray_Handler ()
		{
			if (cb_union_Ljava_lang_String_Lorg_json_JSONArray_ == null)
				cb_union_Ljava_lang_String_Lorg_json_JSONArray_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Union_Ljava_lang_String_Lorg_json_JSONArray_);
			return cb_union_Ljava_lang_String_Lorg_json_JSONArray_;
		}

		/// <summary>
		/// Converts the name and the JSONArray without taking ownership and calls the managed
		/// Union.
		/// </summary>
		static void n_Union_Ljava_lang_String_Lorg_json_JSONArray_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONArray value = global::Java.Lang.Object.GetObject<global::Org.Json.JSONArray> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Union (name, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for People.union.
		/// </summary>
		IntPtr id_union_Ljava_lang_String_Lorg_json_JSONArray_;
		/// <summary>
		/// Sends the name as a temporary string reference and the JSONArray as its handle, then
		/// deletes the name reference.
		/// </summary>
		public unsafe void Union (string name, global::Org.Json.JSONArray value)
		{
			if (id_union_Ljava_lang_String_Lorg_json_JSONArray_ == IntPtr.Zero)
				id_union_Ljava_lang_String_Lorg_json_JSONArray_ = JNIEnv.GetMethodID (class_ref, "union", "(Ljava/lang/String;Lorg/json/JSONArray;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_name);
			__args [1] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_union_Ljava_lang_String_Lorg_json_JSONArray_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Holds the People.unset callback delegate, built on demand.
		/// </summary>
		static Delegate cb_unset_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetUnset_Ljava_lang_String_Handler ()
		{
			if (cb_unset_Ljava_lang_String_ == null)
				cb_unset_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unset_Ljava_lang_String_);
			return cb_unset_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the name without taking ownership and calls the managed Unset.
		/// </summary>
		static void n_Unset_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			__this.Unset (name);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for People.unset.
		/// </summary>
		IntPtr id_unset_Ljava_lang_String_;
		/// <summary>
		/// Sends one temporary string to unset and deletes it when the call returns.
		/// </summary>
		public unsafe void Unset (string name)
		{
			if (id_unset_Ljava_lang_String_ == IntPtr.Zero)
				id_unset_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "unset", "(Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_name);
			JNIEnv.CallVoidMethod (Handle, id_unset_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Holds the withIdentity callback delegate. It returns an IntPtr because the Java method
		/// returns a People object.
		/// </summary>
		static Delegate cb_withIdentity_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithIdentity_Ljava_lang_String_Handler ()
		{
			if (cb_withIdentity_Ljava_lang_String_ == null)
				cb_withIdentity_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIdentity_Ljava_lang_String_);
			return cb_withIdentity_Ljava_lang_String_;
		}

		/// <summary>
		/// Calls the managed WithIdentity and returns its IPeople as a new local reference that
		/// Java owns after the return, or zero for null.
		/// </summary>
		static IntPtr n_WithIdentity_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_distinctId)
		{
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __this = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string distinctId = JNIEnv.GetString (native_distinctId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WithIdentity (distinctId));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for withIdentity.
		/// </summary>
		IntPtr id_withIdentity_Ljava_lang_String_;
		/// <summary>
		/// Calls withIdentity and wraps the returned People object. The result may be a different
		/// Java object from this one, so it gets its own wrapper, or an existing peer if one is
		/// bound to it.
		/// </summary>
		public unsafe global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople WithIdentity (string distinctId)
		{
			if (id_withIdentity_Ljava_lang_String_ == IntPtr.Zero)
				id_withIdentity_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withIdentity", "(Ljava/lang/String;)Lcom/mixpanel/android/mpmetrics/MixpanelAPI$People;");
			IntPtr native_distinctId = JNIEnv.NewString (distinctId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_distinctId);
			// TransferLocalRef gives the returned reference to the new wrapper. The result is
			// wrapped before the ID string is deleted, and the string's reference does not affect
			// the result.
			global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople __ret = global::Java.Lang.Object.GetObject<global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople> (JNIEnv.CallObjectMethod (Handle, id_withIdentity_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_distinctId);
			return __ret;
		}

		/// <summary>
		/// Member table for the nested Java type MixpanelAPI$People, keyed by its JNI name with $.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/mixpanel/android/mpmetrics/MixpanelAPI$People", typeof (IPeopleInvoker));
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']"
	[Register ("com/mixpanel/android/mpmetrics/MixpanelAPI$People", "", "Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker")]
	public interface IPeople : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// Read-only distinct ID of a People object. For a managed implementation, the runtime
		/// finds the getter's handler on IPeopleInvoker through the type and assembly named in the
		/// Register string.
		/// </summary>
		string DistinctId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='getDistinctId' and count(parameter)=0]"
			[Register ("getDistinctId", "()Ljava/lang/String;", "GetGetDistinctIdHandler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
			get;
		}

		/// <summary>
		/// Read-only flag backed by isIdentified()Z. A managed implementation is reached through
		/// GetIsIdentifiedHandler on IPeopleInvoker.
		/// </summary>
		bool IsIdentified {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='isIdentified' and count(parameter)=0]"
			[Register ("isIdentified", "()Z", "GetIsIdentifiedHandler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='append' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("append", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetAppend_Ljava_lang_String_Ljava_lang_Object_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Append (string name, global::Java.Lang.Object value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='clearCharges' and count(parameter)=0]"
		[Register ("clearCharges", "()V", "GetClearChargesHandler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void ClearCharges ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='deleteUser' and count(parameter)=0]"
		[Register ("deleteUser", "()V", "GetDeleteUserHandler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void DeleteUser ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='identify' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::System.Obsolete ("deprecated")]
		[Register ("identify", "(Ljava/lang/String;)V", "GetIdentify_Ljava_lang_String_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Identify (string distinctId);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='increment' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='double']]"
		[Register ("increment", "(Ljava/lang/String;D)V", "GetIncrement_Ljava_lang_String_DHandler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Increment (string name, double increment);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='increment' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Number&gt;']]"
		[Register ("increment", "(Ljava/util/Map;)V", "GetIncrement_Ljava_util_Map_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Increment (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Number> properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='merge' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
		[Register ("merge", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "GetMerge_Ljava_lang_String_Lorg_json_JSONObject_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Merge (string name, global::Org.Json.JSONObject updates);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='remove' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("remove", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetRemove_Ljava_lang_String_Ljava_lang_Object_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Remove (string name, global::Java.Lang.Object value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("set", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSet_Ljava_lang_String_Ljava_lang_Object_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Set (string propertyName, global::Java.Lang.Object value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='set' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("set", "(Lorg/json/JSONObject;)V", "GetSet_Lorg_json_JSONObject_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Set (global::Org.Json.JSONObject properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='setMap' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, ? extends java.lang.Object&gt;']]"
		[Register ("setMap", "(Ljava/util/Map;)V", "GetSetMap_Ljava_util_Map_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void SetMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='setOnce' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[Register ("setOnce", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetOnce_Ljava_lang_String_Ljava_lang_Object_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void SetOnce (string propertyName, global::Java.Lang.Object value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='setOnce' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("setOnce", "(Lorg/json/JSONObject;)V", "GetSetOnce_Lorg_json_JSONObject_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void SetOnce (global::Org.Json.JSONObject properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='setOnceMap' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, ? extends java.lang.Object&gt;']]"
		[Register ("setOnceMap", "(Ljava/util/Map;)V", "GetSetOnceMap_Ljava_util_Map_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void SetOnceMap (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='trackCharge' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='org.json.JSONObject']]"
		[Register ("trackCharge", "(DLorg/json/JSONObject;)V", "GetTrackCharge_DLorg_json_JSONObject_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void TrackCharge (double amount, global::Org.Json.JSONObject properties);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='union' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONArray']]"
		[Register ("union", "(Ljava/lang/String;Lorg/json/JSONArray;)V", "GetUnion_Ljava_lang_String_Lorg_json_JSONArray_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Union (string name, global::Org.Json.JSONArray value);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='unset' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("unset", "(Ljava/lang/String;)V", "GetUnset_Ljava_lang_String_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		void Unset (string name);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.mixpanel.android.mpmetrics']/class[@name='MixpanelAPI']/interface[@name='MixpanelAPI.People']/method[@name='withIdentity' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("withIdentity", "(Ljava/lang/String;)Lcom/mixpanel/android/mpmetrics/MixpanelAPI$People;", "GetWithIdentity_Ljava_lang_String_Handler:Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI/IPeopleInvoker, Xam.Plugin.Mixpanel.Android")]
		global::Xam.Plugin.Mixpanel.Android.MPMetrics.MixpanelAPI.IPeople WithIdentity (string distinctId);

	}

}
}
