/*
 * Wraps a Java builder that collects settings for a `DatePickerDialog` and then produces the
 * dialog. Each setter packs its arguments into JNI values, invokes the Java method virtually, and
 * wraps the builder reference that Java returns, which is what makes chained calls work. `Build`
 * invokes the Java method and returns the resulting dialog wrapper. For every Java method there is
 * a lazily created static delegate and an `n_` entry point that route calls made from Java back to
 * the managed virtual method, so C# overrides are honoured. The `DateTime` overloads split a date
 * into year, zero-based month and day before calling the integer versions.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Dramero.SpinnerDatePicker {
	/// <summary>
	///     <para>This class is used to construct and configure a DatePickerDialog before it is displayed.
	/// 
	///  **Note: These methods are meant to be chained.* *</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder", DoNotGenerateAcw=true)]
	public class SpinnerDatePickerDialogBuilder : global::Java.Lang.Object {
		/// <summary>
		/// This caches the native-callable delegate for `Build`. The Register attribute on `Build`
		/// names `GetBuildHandler`, which is how the runtime locates this delegate.
		/// </summary>
		static Delegate cb_build;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created on the first request and then reused, so the same wrapper is
		/// handed out on every later call.
		/// </summary>
		static Delegate GetBuildHandler ()
		{
			if (cb_build == null)
				cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
			return cb_build;
		}

		/// <summary>
		/// Entry point when Java calls `build` on an object backed by a managed instance. It looks
		/// up the managed peer without taking ownership of the incoming reference, runs the virtual
		/// `Build`, and returns a new local JNI handle for Java to receive.
		/// </summary>
		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Build ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("build", "()Lcom/dramero/spinnerdatepicker/DatePickerDialog;", "GetBuildHandler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.DatePickerDialog Build ()
		{
			// The identifier is the method name followed by its JNI descriptor. `()` means no
			// arguments, and the part after it is the return type. It must match the Java
			// signature exactly.
			const string __id = "build.()Lcom/dramero/spinnerdatepicker/DatePickerDialog;";
			try {
				// The call is virtual, so it is resolved against the Java object's actual class
				// rather than the declared class.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned local reference is handed to the dialog wrapper, which takes
				// ownership of it.
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Each bound Java method gets its own cached delegate field. The field name encodes the
		/// method name and its parameter descriptor to keep overloads apart.
		/// </summary>
		static Delegate cb_callback_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateSetListener_;
#pragma warning disable 0169
		static Delegate GetCallback_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateSetListener_Handler ()
		{
			if (cb_callback_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateSetListener_ == null)
				cb_callback_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateSetListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Callback_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateSetListener_);
			return cb_callback_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateSetListener_;
		}

		/// <summary>
		/// Converts the incoming Java listener handle to the managed interface type without taking
		/// ownership, then calls the virtual `Callback`.
		/// </summary>
		static IntPtr n_Callback_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateSetListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callBack)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener callBack = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener> (native_callBack, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Callback (callBack));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("callback", "(Lcom/dramero/spinnerdatepicker/DatePickerDialog$OnDateSetListener;)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetCallback_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateSetListener_Handler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder Callback (global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener callBack)
		{
			const string __id = "callback.(Lcom/dramero/spinnerdatepicker/DatePickerDialog$OnDateSetListener;)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent to Java as a zero handle, meaning Java null. A non-null
				// listener is cast to `Java.Lang.Object`, so it must be a Java-bridged object; any
				// other implementation makes this cast throw `InvalidCastException`.
				__args [0] = new JniArgumentValue (callBack == null ? IntPtr.Zero : ((global::Java.Lang.Object) callBack).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// `GC.KeepAlive` keeps the listener reachable until the Java call has returned, so
				// the handle stored in `__args` cannot be invalidated by a collection partway
				// through the call.
				GC.KeepAlive (callBack);
			}
		}

		static Delegate cb_context_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetContext_Landroid_content_Context_Handler ()
		{
			if (cb_context_Landroid_content_Context_ == null)
				cb_context_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Context_Landroid_content_Context_);
			return cb_context_Landroid_content_Context_;
		}

		/// <summary>
		/// Same routing as the other entry points: the Context arrives as a borrowed handle and is
		/// wrapped without taking ownership.
		/// </summary>
		static IntPtr n_Context_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Context (context));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("context", "(Landroid/content/Context;)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetContext_Landroid_content_Context_Handler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder Context (global::Android.Content.Context context)
		{
			const string __id = "context.(Landroid/content/Context;)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context becomes Java null. A non-null context has its existing handle
				// passed directly, with no new reference created.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the context wrapper alive across the JNI call, for the same reason as in
				// `Callback`.
				GC.KeepAlive (context);
			}
		}

		static Delegate cb_customTitle_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCustomTitle_Ljava_lang_String_Handler ()
        {
            if (cb_customTitle_Ljava_lang_String_ == null)
                cb_customTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_CustomTitle_Ljava_lang_String_);
            return cb_customTitle_Ljava_lang_String_;
        }

		/// <summary>
		/// The Java string is copied into a managed string before the virtual `CustomTitle` runs.
		/// The incoming reference stays owned by the caller.
		/// </summary>
		static IntPtr n_CustomTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_title)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string title = JNIEnv.GetString (native_title, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CustomTitle (title));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("customTitle", "(Ljava/lang/String;)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetCustomTitle_Ljava_lang_String_Handler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder CustomTitle (string title)
		{
			// `NewString` creates a Java string local reference from the managed title. The
			// `finally` block deletes it whether the call returns or throws, which dropping only
			// this method's own reference to the string.
			IntPtr native_title = JNIEnv.NewString (title);
			try {
				const string __id = "customTitle.(Ljava/lang/String;)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_title);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_title);
			}
		}

		static Delegate cb_defaultDate_III;
#pragma warning disable 0169
		static Delegate GetDefaultDate_IIIHandler ()
		{
			if (cb_defaultDate_III == null)
				cb_defaultDate_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr>) n_DefaultDate_III);
			return cb_defaultDate_III;
		}

		/// <summary>
		/// The month arrives zero-based, as the parameter name and the `DateTime` overloads both
		/// treat it, and is forwarded as is.
		/// </summary>
		static IntPtr n_DefaultDate_III (IntPtr jnienv, IntPtr native__this, int year, int monthIndexedFromZero, int day)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultDate (year, monthIndexedFromZero, day));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("defaultDate", "(III)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetDefaultDate_IIIHandler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder DefaultDate (int year, int monthIndexedFromZero, int day)
		{
			const string __id = "defaultDate.(III)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				// The three integers must be packed in the order year, month, day to match the
				// `(III)` descriptor. Swapping any two of them would still pass the type check but
				// set a different date.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (year);
				__args [1] = new JniArgumentValue (monthIndexedFromZero);
				__args [2] = new JniArgumentValue (day);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_dialogTheme_I;
#pragma warning disable 0169
		static Delegate GetDialogTheme_IHandler ()
		{
			if (cb_dialogTheme_I == null)
				cb_dialogTheme_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_DialogTheme_I);
			return cb_dialogTheme_I;
		}

		/// <summary>
		/// The theme integer is forwarded unchanged; no validation happens on this path.
		/// </summary>
		static IntPtr n_DialogTheme_I (IntPtr jnienv, IntPtr native__this, int theme)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DialogTheme (theme));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("dialogTheme", "(I)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetDialogTheme_IHandler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder DialogTheme (int theme)
		{
			const string __id = "dialogTheme.(I)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The theme value is passed to Java as is; this method performs no range or
				// resource check.
				__args [0] = new JniArgumentValue (theme);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_maxDate_III;
#pragma warning disable 0169
		static Delegate GetMaxDate_IIIHandler ()
		{
			if (cb_maxDate_III == null)
				cb_maxDate_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr>) n_MaxDate_III);
			return cb_maxDate_III;
		}

		/// <summary>
		/// Entry point for Java calls to `maxDate`, routed to the virtual managed `MaxDate` with
		/// the same zero-based month.
		/// </summary>
		static IntPtr n_MaxDate_III (IntPtr jnienv, IntPtr native__this, int year, int monthIndexedFromZero, int day)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MaxDate (year, monthIndexedFromZero, day));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("maxDate", "(III)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetMaxDate_IIIHandler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder MaxDate (int year, int monthIndexedFromZero, int day)
		{
			const string __id = "maxDate.(III)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				// Same three-integer packing as `DefaultDate`; the order must match the Java
				// parameter order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (year);
				__args [1] = new JniArgumentValue (monthIndexedFromZero);
				__args [2] = new JniArgumentValue (day);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_minDate_III;
#pragma warning disable 0169
		static Delegate GetMinDate_IIIHandler ()
		{
			if (cb_minDate_III == null)
				cb_minDate_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr>) n_MinDate_III);
			return cb_minDate_III;
		}

		/// <summary>
		/// Entry point for Java calls to `minDate`; the arguments pass through untouched.
		/// </summary>
		static IntPtr n_MinDate_III (IntPtr jnienv, IntPtr native__this, int year, int monthIndexedFromZero, int day)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MinDate (year, monthIndexedFromZero, day));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("minDate", "(III)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetMinDate_IIIHandler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder MinDate (int year, int monthIndexedFromZero, int day)
		{
			const string __id = "minDate.(III)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				// Nothing here checks that the minimum is before the maximum or the default date.
				// The integers are sent exactly as given.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (year);
				__args [1] = new JniArgumentValue (monthIndexedFromZero);
				__args [2] = new JniArgumentValue (day);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_onCancel_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateCancelListener_;
#pragma warning disable 0169
		static Delegate GetOnCancel_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateCancelListener_Handler ()
		{
			if (cb_onCancel_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateCancelListener_ == null)
				cb_onCancel_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateCancelListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnCancel_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateCancelListener_);
			return cb_onCancel_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateCancelListener_;
		}

		/// <summary>
		/// Wraps the incoming cancel listener handle without taking ownership, then calls the
		/// virtual `OnCancel`.
		/// </summary>
		static IntPtr n_OnCancel_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateCancelListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_onCancel)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener onCancel = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener> (native_onCancel, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OnCancel (onCancel));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onCancel", "(Lcom/dramero/spinnerdatepicker/DatePickerDialog$OnDateCancelListener;)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetOnCancel_Lcom_dramero_spinnerdatepicker_DatePickerDialog_OnDateCancelListener_Handler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder OnCancel (global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener onCancel)
		{
			const string __id = "onCancel.(Lcom/dramero/spinnerdatepicker/DatePickerDialog$OnDateCancelListener;)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null cancel listener is sent as Java null. A non-null one must be a
				// Java-bridged object, for the same cast reason as in `Callback`.
				__args [0] = new JniArgumentValue (onCancel == null ? IntPtr.Zero : ((global::Java.Lang.Object) onCancel).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the cancel listener reachable until Java has received it.
				GC.KeepAlive (onCancel);
			}
		}

		static Delegate cb_showDaySpinner_Z;
#pragma warning disable 0169
		static Delegate GetShowDaySpinner_ZHandler ()
		{
			if (cb_showDaySpinner_Z == null)
				cb_showDaySpinner_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_ShowDaySpinner_Z);
			return cb_showDaySpinner_Z;
		}

		/// <summary>
		/// The Java boolean arrives already marshalled to a C# `bool` through the delegate
		/// signature.
		/// </summary>
		static IntPtr n_ShowDaySpinner_Z (IntPtr jnienv, IntPtr native__this, bool showDaySpinner)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ShowDaySpinner (showDaySpinner));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("showDaySpinner", "(Z)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetShowDaySpinner_ZHandler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder ShowDaySpinner (bool showDaySpinner)
		{
			const string __id = "showDaySpinner.(Z)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The `bool` is encoded as a JNI boolean argument, matching the `(Z)` descriptor.
				__args [0] = new JniArgumentValue (showDaySpinner);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_showTitle_Z;
#pragma warning disable 0169
		static Delegate GetShowTitle_ZHandler ()
		{
			if (cb_showTitle_Z == null)
				cb_showTitle_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_ShowTitle_Z);
			return cb_showTitle_Z;
		}

		/// <summary>
		/// Entry point for Java calls to `showTitle`; the flag is forwarded unchanged.
		/// </summary>
		static IntPtr n_ShowTitle_Z (IntPtr jnienv, IntPtr native__this, bool showTitle)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ShowTitle (showTitle));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("showTitle", "(Z)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetShowTitle_ZHandler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder ShowTitle (bool showTitle)
		{
			const string __id = "showTitle.(Z)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same boolean encoding as `ShowDaySpinner`; `(Z)` in the identifier must stay in
				// step with this argument type.
				__args [0] = new JniArgumentValue (showTitle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_spinnerTheme_I;
#pragma warning disable 0169
		static Delegate GetSpinnerTheme_IHandler ()
		{
			if (cb_spinnerTheme_I == null)
				cb_spinnerTheme_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SpinnerTheme_I);
			return cb_spinnerTheme_I;
		}

		/// <summary>
		/// Entry point for Java calls to `spinnerTheme`, forwarding the integer unchanged.
		/// </summary>
		static IntPtr n_SpinnerTheme_I (IntPtr jnienv, IntPtr native__this, int spinnerTheme)
		{
			global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SpinnerTheme (spinnerTheme));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("spinnerTheme", "(I)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;", "GetSpinnerTheme_IHandler")]
		public virtual unsafe global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder SpinnerTheme (int spinnerTheme)
		{
			const string __id = "spinnerTheme.(I)Lcom/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The spinner theme is passed through without interpretation; its meaning is
				// decided by the Java builder.
				__args [0] = new JniArgumentValue (spinnerTheme);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		///     <para>This function takes a <see cref="T:System.DateTime" /> and converts it to year, month, day numeric values.
		/// 
		///  For example, if <c>date</c> is 1/1/2011, year -&gt; 2011, month -&gt; 0, day -&gt; 1</para>
		/// </summary>
		/// <param name="date"><para>Date to select by default.</para></param>
		/// <returns>
		///     <para>This builder, for chaining.</para>
		/// </returns>
		public Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder DefaultDate(DateTime date)
        {
            // `DateTime.Month` runs from 1 to 12, so subtracting 1 gives the zero-based month; for
            // example, December with `Month` 12 is sent as 11. The year and day are sent
            // unchanged, and the time of day and `Kind` are dropped.
            return DefaultDate(date.Year, date.Month - 1, date.Day);
        }

		/// <summary>
		///     <para>This function takes a <see cref="T:System.DateTime" /> and converts it to year, month, day numeric values.
		/// 
		///  For example, if <c>date</c> is 1/1/2011, minYear -&gt; 2011, month -&gt; 0, day -&gt; 1</para>
		/// </summary>
		/// <param name="date"><para>First date pickable by user.</para></param>
		/// <returns>
		///     <para>This builder, for chaining.</para>
		/// </returns>
		public Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder MinDate(DateTime date)
        {
            // Uses the same conversion as the `DateTime` overload of `DefaultDate`; for example, a
            // March value with `Month` 3 is sent as 2.
            return MinDate(date.Year, date.Month - 1, date.Day);
        }

		/// <summary>
		///     <para>This function takes a <see cref="T:System.DateTime" /> and converts it to year, month, day numeric values.
		/// 
		///  For example, if <c>date</c> is 1/1/2011, maxYear -&gt; 2011, month -&gt; 0, day -&gt; 1</para>
		/// </summary>
		/// <param name="date"><para>Last date pickable by user.</para></param>
		/// <returns>
		///     <para>This builder, for chaining.</para>
		/// </returns>
		public Dramero.SpinnerDatePicker.SpinnerDatePickerDialogBuilder MaxDate(DateTime date)
        {
            // Only the month is shifted; `Day` keeps its 1-to-31 range. A value with `Month` 1
            // becomes 0.
            return MaxDate(date.Year, date.Month - 1, date.Day);
        }

		/// <summary>
		/// Although it is declared after the methods that use it, this static readonly field is set
		/// by the type initializer before any of those members first run.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/dramero/spinnerdatepicker/SpinnerDatePickerDialogBuilder", typeof (SpinnerDatePickerDialogBuilder));
		/// <summary>
		/// Returns the JNI handle of the Java class that this wrapper binds.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// `ThresholdClass` and `ThresholdType` report to the base class which Java class and which
		/// managed type this binding covers.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java builder; `transfer` states who owns
		/// `javaReference`.
		/// </summary>
		protected SpinnerDatePickerDialogBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SpinnerDatePickerDialogBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the Java object exists, so no second builder is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				const string __id = "()V";
				// Passing the runtime type lets a managed subclass be created as its own Java
				// class. The handle is then bound before `FinishCreateInstance` runs.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

	}
}
