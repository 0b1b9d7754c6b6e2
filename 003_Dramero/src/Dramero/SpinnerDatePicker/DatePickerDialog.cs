/*
 * Binds a Java date-picker dialog class and its two nested listener interfaces to managed code
 * over JNI. Calls made from C# to OnClick and OnDateChanged pack their arguments into a JNI
 * argument array and dispatch to the Java method through the shared _members table. Calls arriving
 * from Java land in the static n_ methods, whose delegates are handed out lazily by the
 * Get…Handler methods named in each Register attribute; they look up the managed peer and call the
 * virtual method, so subclass overrides run. For each listener interface there are four pieces: an
 * Invoker that wraps a Java object implementing it, a sealed adapter around a delegate, an
 * EventArgs class carrying the callback arguments, and an Implementor that raises an EventHandler
 * with a stored sender.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Dramero.SpinnerDatePicker {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dramero.spinnerdatepicker']/class[@name='DatePickerDialog']"
	[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/DatePickerDialog", DoNotGenerateAcw=true)]
	public partial class DatePickerDialog : global::AndroidX.AppCompat.App.AlertDialog, global::Android.Content.IDialogInterfaceOnClickListener, global::Dramero.SpinnerDatePicker.IOnDateChangedListener {

		/// <summary>
		/// Peer-member table keyed by the Java class path. Every property and both virtual calls
		/// below go through it, so the string must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/dramero/spinnerdatepicker/DatePickerDialog", typeof (global::Dramero.SpinnerDatePicker.DatePickerDialog));

		/// <summary>
		/// Hides the base class's class_ref with the raw JNI handle of this binding's own Java
		/// class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this table makes the base Java.Lang.Object machinery resolve members against
		/// this class rather than AlertDialog.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this identifies this binding's Java class and managed type
		/// to the base peer machinery.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance. transfer says what happens to the incoming reference;
		/// for example, TransferLocalRef hands the local ref over to this peer.
		/// </summary>
		protected DatePickerDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built on the first request and then reused. The getter's name appears as a string in the
		/// Register attribute on OnClick, so renaming either one breaks the lookup.
		/// </summary>
		static Delegate cb_onClick_Landroid_content_DialogInterface_I;
		static Delegate GetOnClick_Landroid_content_DialogInterface_IHandler ()
		{
			if (cb_onClick_Landroid_content_DialogInterface_I == null)
				cb_onClick_Landroid_content_DialogInterface_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnClick_Landroid_content_DialogInterface_I);
			return cb_onClick_Landroid_content_DialogInterface_I;
		}

		/// <summary>
		/// Entry point when Java calls onClick. With DoNotTransfer, the caller keeps ownership of
		/// both JNI references. The ! asserts that the dialog peer exists, while dialog itself may
		/// resolve to null.
		/// </summary>
		static void n_OnClick_Landroid_content_DialogInterface_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dialog, int which)
		{
			global::Dramero.SpinnerDatePicker.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.IDialogInterface? dialog = global::Java.Lang.Object.GetObject<global::Android.Content.IDialogInterface> (native_dialog, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so an override in a managed subclass receives the click.
			__this.OnClick (dialog, which);
		}

		/// <summary>
		/// Links this method to the Java name, its JNI signature and the handler getter above.
		/// </summary>
		[global::Android.Runtime.Register ("onClick", "(Landroid/content/DialogInterface;I)V", "GetOnClick_Landroid_content_DialogInterface_IHandler")]
		public virtual unsafe void OnClick (global::Android.Content.IDialogInterface? dialog, int which)
		{
			// The "name.signature" key under which _members caches the Java method ID.
			const string __id = "onClick.(Landroid/content/DialogInterface;I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null dialog is passed as a null JNI reference, IntPtr.Zero.
			__args [0] = new JniArgumentValue ((dialog == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dialog).Handle);
			__args [1] = new JniArgumentValue (which);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Only the raw handle went into __args, so this keeps the dialog wrapper alive until
			// the Java call has returned.
			GC.KeepAlive (dialog);
		}

		/// <summary>
		/// Cached the same way as the onClick delegate, and looked up by the name given in the
		/// Register attribute on OnDateChanged.
		/// </summary>
		static Delegate cb_onDateChanged_Lcom_dramero_spinnerdatepicker_DatePicker_III;
		static Delegate GetOnDateChanged_Lcom_dramero_spinnerdatepicker_DatePicker_IIIHandler ()
		{
			if (cb_onDateChanged_Lcom_dramero_spinnerdatepicker_DatePicker_III == null)
				cb_onDateChanged_Lcom_dramero_spinnerdatepicker_DatePicker_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_OnDateChanged_Lcom_dramero_spinnerdatepicker_DatePicker_III);
			return cb_onDateChanged_Lcom_dramero_spinnerdatepicker_DatePicker_III;
		}

		/// <summary>
		/// Receives the Java onDateChanged call. The three ints pass through unchanged, and the
		/// view is resolved without taking ownership of its reference.
		/// </summary>
		static void n_OnDateChanged_Lcom_dramero_spinnerdatepicker_DatePicker_III (IntPtr jnienv, IntPtr native__this, IntPtr native_view, int year, int monthOfYear, int dayOfMonth)
		{
			global::Dramero.SpinnerDatePicker.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Dramero.SpinnerDatePicker.DatePicker? view = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePicker> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.OnDateChanged (view, year, monthOfYear, dayOfMonth);
		}

		[global::Android.Runtime.Register ("onDateChanged", "(Lcom/dramero/spinnerdatepicker/DatePicker;III)V", "GetOnDateChanged_Lcom_dramero_spinnerdatepicker_DatePicker_IIIHandler")]
		public virtual unsafe void OnDateChanged (global::Dramero.SpinnerDatePicker.DatePicker? view, int year, int monthOfYear, int dayOfMonth)
		{
			const string __id = "onDateChanged.(Lcom/dramero/spinnerdatepicker/DatePicker;III)V";
			// Four slots, filled in the order of the signature (Lcom/…/DatePicker;III): [0] view
			// handle, [1] year, [2] monthOfYear, [3] dayOfMonth. Swapping any two would silently
			// reorder the date parts on the Java side.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (year);
			__args [2] = new JniArgumentValue (monthOfYear);
			__args [3] = new JniArgumentValue (dayOfMonth);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps the view wrapper reachable until the Java call has finished, because only its
			// handle was passed.
			GC.KeepAlive (view);
		}

		[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/DatePickerDialog$OnDateCancelListener", DoNotGenerateAcw=true)]
		internal partial class IOnDateCancelListenerInvoker : global::Java.Lang.Object, global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener {

			/// <summary>
			/// Peer table for the listener interface. Here java_class_ref is read only by Validate,
			/// while method lookups use the per-instance class_ref.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/dramero/spinnerdatepicker/DatePickerDialog$OnDateCancelListener", typeof (global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListenerInvoker));

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, which may be any
			/// implementing class. It is created in the constructor, used for GetMethodID, and
			/// released in Dispose.
			/// </summary>
			IntPtr class_ref;

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the managed peer for a handle, reusing one that is already registered where
			/// possible.
			/// </summary>
			public static global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base-constructor argument, so a handle that does not implement the
			/// interface throws InvalidCastException before any peer is created.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.dramero.spinnerdatepicker.DatePickerDialog.OnDateCancelListener"));
				return handle;
			}

			/// <summary>
			/// The global ref is deleted at most once; zeroing the field makes a second Dispose
			/// skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference, which is only valid in the current JNI
			/// frame. It is promoted to a global ref so it can be kept in the field, and the local
			/// ref is then freed so the local reference table does not fill up.
			/// </summary>
			public IOnDateCancelListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Handler delegate for Java calls into a managed implementation of onCancelled. It is
			/// named by the Register attribute on the interface method.
			/// </summary>
			static Delegate cb_onCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_;
			static Delegate GetOnCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_Handler ()
			{
				if (cb_onCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_ == null)
					cb_onCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_);
				return cb_onCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_;
			}

			/// <summary>
			/// Resolves the Java listener to its managed IOnDateCancelListener, which may be a user
			/// class, and forwards the view, which may be null.
			/// </summary>
			static void n_OnCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
			{
				global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Dramero.SpinnerDatePicker.DatePicker? view = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePicker> (native_view, JniHandleOwnership.DoNotTransfer);
				__this.OnCancelled (view);
			}

			/// <summary>
			/// Method ID, looked up on the first call against the object's runtime class and then
			/// reused for the lifetime of this invoker.
			/// </summary>
			IntPtr id_onCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_;
			public unsafe void OnCancelled (global::Dramero.SpinnerDatePicker.DatePicker? view)
			{
				if (id_onCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_ == IntPtr.Zero)
					id_onCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_ = JNIEnv.GetMethodID (class_ref, "onCancelled", "(Lcom/dramero/spinnerdatepicker/DatePicker;)V");
				JValue* __args = stackalloc JValue [1];
				// A null view becomes a null JNI reference.
				__args [0] = new JValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				// A virtual JNI call on the wrapped Java object, using the cached ID.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_, __args);
			}

		}

		/// <java-name>
		///   com/dramero/spinnerdatepicker/DatePickerDialog$OnDateCancelListener
		/// </java-name>
		[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/DatePickerDialog$OnDateCancelListener", "", "Dramero.SpinnerDatePicker.DatePickerDialog/IOnDateCancelListenerInvoker")]
		public partial interface IOnDateCancelListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
		{
			/// <java-name>
			///   onCancelled
			/// </java-name>
			[global::Android.Runtime.Register ("onCancelled", "(Lcom/dramero/spinnerdatepicker/DatePicker;)V", "GetOnCancelled_Lcom_dramero_spinnerdatepicker_DatePicker_Handler:Dramero.SpinnerDatePicker.DatePickerDialog/IOnDateCancelListenerInvoker, Drawers.SpinnerDatePicker")]
			void OnCancelled (global::Dramero.SpinnerDatePicker.DatePicker? view);
		} // com.dramero.spinnerdatepicker.DatePickerDialog.OnDateCancelListener

		public sealed partial class DateCancelListener : global::Java.Lang.Object, global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener {
			/// <summary>
			/// Lets a lambda act as the cancel listener. The delegate may be null, in which case
			/// OnCancelled does nothing because of the ?. call.
			/// </summary>
			readonly global::System.Action<global::Dramero.SpinnerDatePicker.DatePicker?> _onCancelled;

			public DateCancelListener (global::System.Action<global::Dramero.SpinnerDatePicker.DatePicker?> onCancelled)
			{
				_onCancelled = onCancelled;
			}

			public void OnCancelled (global::Dramero.SpinnerDatePicker.DatePicker? view)
			{
				_onCancelled?.Invoke (view);
			}
		}

		public partial class DateCancelEventArgs : global::System.EventArgs {

			/// <summary>
			/// Holds the picker view from the cancel callback, exposed read-only through View; it
			/// may be null.
			/// </summary>
			global::Dramero.SpinnerDatePicker.DatePicker? view;

			public DateCancelEventArgs (global::Dramero.SpinnerDatePicker.DatePicker? view)
			{
				this.view = view;
			}

			public global::Dramero.SpinnerDatePicker.DatePicker? View {
				get { return view; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dramero.spinnerdatepicker']/interface[@name='DatePickerDialog.OnDateCancelListener']/implementor"
		[global::Android.Runtime.Register ("mono/com/dramero/spinnerdatepicker/DatePickerDialog_OnDateCancelListenerImplementor")]
		internal sealed partial class IOnDateCancelListenerImplementor : global::Java.Lang.Object, global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListener
		{
			/// <summary>
			/// Passed as the sender to Handler, so subscribers see the object that created this
			/// implementor rather than the implementor itself.
			/// </summary>
			object? sender;

			/// <summary>
			/// Construction is split in two. The base constructor binds the handle from
			/// StartCreateInstance to this peer, taking over the local ref, and then
			/// FinishCreateInstance completes the Java side with the same no-argument "()V"
			/// signature.
			/// </summary>
			public IOnDateCancelListenerImplementor (object? sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/dramero/spinnerdatepicker/DatePickerDialog_OnDateCancelListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0169

			/// <summary>
			/// Multicast handler list; null means there are no subscribers.
			/// </summary>
			public EventHandler<global::Dramero.SpinnerDatePicker.DatePickerDialog.DateCancelEventArgs> Handler;

			public void OnCancelled (global::Dramero.SpinnerDatePicker.DatePicker? view)
			{
				// Copying into a local first means a handler removed between the null check and
				// the call cannot cause a NullReferenceException.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Dramero.SpinnerDatePicker.DatePickerDialog.DateCancelEventArgs (view));
			}

			/// <summary>
			/// True once Handler is null, meaning no subscriber was ever added or every one has
			/// been removed.
			/// </summary>
			internal static bool __IsEmpty (global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateCancelListenerImplementor value)
			{
				return value.Handler == null;}

#pragma warning restore 0169
		}

		[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/DatePickerDialog$OnDateSetListener", DoNotGenerateAcw=true)]
		internal partial class IOnDateSetListenerInvoker : global::Java.Lang.Object, global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener {

			/// <summary>
			/// Peer table for the date-set listener interface. It mirrors the cancel invoker, with
			/// java_class_ref used only for validation.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/dramero/spinnerdatepicker/DatePickerDialog$OnDateSetListener", typeof (global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListenerInvoker));

			/// <summary>
			/// Global ref to the runtime class of the wrapped listener. It is needed for the
			/// onDateSet method lookup and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects, with InvalidCastException, any handle that does not implement
			/// OnDateSetListener, before the base constructor runs.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.dramero.spinnerdatepicker.DatePickerDialog.OnDateSetListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the class ref at most once, then defers to the base Dispose.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Promotes the object's class to a global ref and frees the local one, as in the
			/// cancel invoker.
			/// </summary>
			public IOnDateSetListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Lazily created delegate for Java calls into a managed onDateSet implementation.
			/// </summary>
			static Delegate cb_onDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III;
			static Delegate GetOnDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_IIIHandler ()
			{
				if (cb_onDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III == null)
					cb_onDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_OnDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III);
				return cb_onDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III;
			}

			/// <summary>
			/// Forwards year, monthOfYear and dayOfMonth unchanged to the managed listener.
			/// </summary>
			static void n_OnDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III (IntPtr jnienv, IntPtr native__this, IntPtr native_view, int year, int monthOfYear, int dayOfMonth)
			{
				global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener __this = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Dramero.SpinnerDatePicker.DatePicker? view = global::Java.Lang.Object.GetObject<global::Dramero.SpinnerDatePicker.DatePicker> (native_view, JniHandleOwnership.DoNotTransfer);
				__this.OnDateSet (view, year, monthOfYear, dayOfMonth);
			}

			/// <summary>
			/// Looked up once per instance on the first OnDateSet call, then reused.
			/// </summary>
			IntPtr id_onDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III;
			public unsafe void OnDateSet (global::Dramero.SpinnerDatePicker.DatePicker? view, int year, int monthOfYear, int dayOfMonth)
			{
				if (id_onDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III == IntPtr.Zero)
					id_onDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III = JNIEnv.GetMethodID (class_ref, "onDateSet", "(Lcom/dramero/spinnerdatepicker/DatePicker;III)V");
				// The slot order must follow the signature DatePicker;III, so the date parts go in
				// as year, then month, then day.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				__args [1] = new JValue (year);
				__args [2] = new JValue (monthOfYear);
				__args [3] = new JValue (dayOfMonth);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_III, __args);
			}

		}

		/// <java-name>
		///   com/dramero/spinnerdatepicker/DatePickerDialog$OnDateSetListener
		/// </java-name>
		[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/DatePickerDialog$OnDateSetListener", "", "Dramero.SpinnerDatePicker.DatePickerDialog/IOnDateSetListenerInvoker")]
		public partial interface IOnDateSetListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
		{
			/// <java-name>
			///   onDateSet
			/// </java-name>
			[global::Android.Runtime.Register ("onDateSet", "(Lcom/dramero/spinnerdatepicker/DatePicker;III)V", "GetOnDateSet_Lcom_dramero_spinnerdatepicker_DatePicker_IIIHandler:Dramero.SpinnerDatePicker.DatePickerDialog/IOnDateSetListenerInvoker, Drawers.SpinnerDatePicker")]
			void OnDateSet (global::Dramero.SpinnerDatePicker.DatePicker? view, int year, int monthOfYear, int dayOfMonth);
		} // com.dramero.spinnerdatepicker.DatePickerDialog.OnDateSetListener

		public sealed partial class DateSetListener : global::Java.Lang.Object, global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener {
			/// <summary>
			/// The delegate may be null, in which case OnDateSet is a no-op.
			/// </summary>
			readonly global::System.Action<global::Dramero.SpinnerDatePicker.DatePicker?, int, int, int> _onDateSet;

			public DateSetListener (global::System.Action<global::Dramero.SpinnerDatePicker.DatePicker?, int, int, int> onDateSet)
			{
				_onDateSet = onDateSet;
			}

			public void OnDateSet (global::Dramero.SpinnerDatePicker.DatePicker? view, int year, int monthOfYear, int dayOfMonth)
			{
				_onDateSet?.Invoke (view, year, monthOfYear, dayOfMonth);
			}
		}

		public partial class DateSetEventArgs : global::System.EventArgs {

			/// <summary>
			/// Immutable snapshot of one date-set callback: the view and the three date integers,
			/// stored exactly as received.
			/// </summary>
			global::Dramero.SpinnerDatePicker.DatePicker? view;
			int year;
			int monthOfYear;
			int dayOfMonth;

			public DateSetEventArgs (global::Dramero.SpinnerDatePicker.DatePicker? view, int year, int monthOfYear, int dayOfMonth)
			{
				this.view = view;
				this.year = year;
				this.monthOfYear = monthOfYear;
				this.dayOfMonth = dayOfMonth;
			}

			public global::Dramero.SpinnerDatePicker.DatePicker? View {
				get { return view; }
			}

			public int Year {
				get { return year; }
			}

			public int MonthOfYear {
				get { return monthOfYear; }
			}

			public int DayOfMonth {
				get { return dayOfMonth; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dramero.spinnerdatepicker']/interface[@name='DatePickerDialog.OnDateSetListener']/implementor"
		[global::Android.Runtime.Register ("mono/com/dramero/spinnerdatepicker/DatePickerDialog_OnDateSetListenerImplementor")]
		internal sealed partial class IOnDateSetListenerImplementor : global::Java.Lang.Object, global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListener
		{
			/// <summary>
			/// Sent as the event sender in place of the implementor.
			/// </summary>
			object? sender;

			/// <summary>
			/// Creates and binds the Java counterpart in two steps, the same way as the cancel
			/// implementor.
			/// </summary>
			public IOnDateSetListenerImplementor (object? sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/dramero/spinnerdatepicker/DatePickerDialog_OnDateSetListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0169

			/// <summary>
			/// Subscribers of the date-set event; null when there are none.
			/// </summary>
			public EventHandler<global::Dramero.SpinnerDatePicker.DatePickerDialog.DateSetEventArgs> Handler;

			public void OnDateSet (global::Dramero.SpinnerDatePicker.DatePicker? view, int year, int monthOfYear, int dayOfMonth)
			{
				// The local copy guards against the handler becoming null between the check and
				// the call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Dramero.SpinnerDatePicker.DatePickerDialog.DateSetEventArgs (view, year, monthOfYear, dayOfMonth));
			}

			/// <summary>
			/// Reports whether any date-set subscriber remains.
			/// </summary>
			internal static bool __IsEmpty (global::Dramero.SpinnerDatePicker.DatePickerDialog.IOnDateSetListenerImplementor value)
			{
				return value.Handler == null;}

#pragma warning restore 0169
		}

	}
}
