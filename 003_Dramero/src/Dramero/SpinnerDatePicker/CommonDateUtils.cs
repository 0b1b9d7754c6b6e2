/*
 * Exposes a Java date utility class to C# through JNI: a default hour constant and four static
 * `SimpleDateFormat` fields. Each format property reads its Java static field through the shared
 * `_members` lookup table and wraps the returned reference as a managed `SimpleDateFormat`. A new
 * call to a getter performs a new JNI read rather than returning a cached managed object. The
 * public constructor creates the matching Java object, unless this managed object already has a
 * handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Dramero.SpinnerDatePicker {
	[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/CommonDateUtils", DoNotGenerateAcw=true)]
	public class CommonDateUtils : global::Java.Lang.Object {

		[global::Android.Runtime.Register ("DEFAULT_HOUR")]
		public const int DefaultHour = (int) 8;
		/// <summary>
		/// This holds the per-type cache of the JNI class reference and member lookups. The class
		/// reference, the static field reads and the constructor all go through this one instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/dramero/spinnerdatepicker/CommonDateUtils", typeof (CommonDateUtils));
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::Android.Runtime.Register ("DATE_AND_TIME_FORMAT")]
		public static global::Java.Text.SimpleDateFormat DateAndTimeFormat {
			get {
			// The key is the Java field name and its JNI type descriptor joined by a dot. Both
			// must match the Java declaration exactly for the lookup to resolve.
			global::Java.Interop.JniObjectReference __ret = _members.StaticFields.GetObjectValue ("DATE_AND_TIME_FORMAT.Ljava/text/SimpleDateFormat;");
				// `TransferLocalRef` hands the local reference to the returned wrapper, which
				// takes ownership of it, so this getter does not delete the reference itself.
				return global::Java.Lang.Object.GetObject<global::Java.Text.SimpleDateFormat> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("FULL_DATE_FORMAT")]
		public static global::Java.Text.SimpleDateFormat FullDateFormat {
			get {
			global::Java.Interop.JniObjectReference __ret = _members.StaticFields.GetObjectValue ("FULL_DATE_FORMAT.Ljava/text/SimpleDateFormat;");
				return global::Java.Lang.Object.GetObject<global::Java.Text.SimpleDateFormat> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("NO_YEAR_DATE_AND_TIME_FORMAT")]
		public static global::Java.Text.SimpleDateFormat NoYearDateAndTimeFormat {
			get {
			global::Java.Interop.JniObjectReference __ret = _members.StaticFields.GetObjectValue ("NO_YEAR_DATE_AND_TIME_FORMAT.Ljava/text/SimpleDateFormat;");
				return global::Java.Lang.Object.GetObject<global::Java.Text.SimpleDateFormat> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("NO_YEAR_DATE_FORMAT")]
		public static global::Java.Text.SimpleDateFormat NoYearDateFormat {
			get {
			global::Java.Interop.JniObjectReference __ret = _members.StaticFields.GetObjectValue ("NO_YEAR_DATE_FORMAT.Ljava/text/SimpleDateFormat;");
				return global::Java.Lang.Object.GetObject<global::Java.Text.SimpleDateFormat> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an already existing Java object. The `transfer` argument
		/// says whether the wrapper takes ownership of `javaReference`.
		/// </summary>
		protected CommonDateUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CommonDateUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this instance, so
			// creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				const string __id = "()V";
				// Passing the runtime type rather than the declared type lets a derived managed
				// class be created as its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The handle is bound before `FinishCreateInstance`, so that the second step
				// operates on this managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

	}
}
