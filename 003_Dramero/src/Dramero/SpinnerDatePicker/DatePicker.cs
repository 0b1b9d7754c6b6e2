using System;
using Android.Runtime;
using Java.Interop;

namespace Dramero.SpinnerDatePicker {
	// The binding of com.dramero.spinnerdatepicker.DatePicker, the dialog's spinner view; the
	// shipped binding names it without declaring it. Only the peer members are bound.
	[global::Android.Runtime.Register ("com/dramero/spinnerdatepicker/DatePicker", DoNotGenerateAcw=true)]
	public partial class DatePicker : global::Android.Widget.FrameLayout {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/dramero/spinnerdatepicker/DatePicker", typeof (DatePicker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected DatePicker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
