// Stand-in for Mono.Android's Android.Runtime.JniHandleOwnership: who releases a JNI reference
// (the stand-in VM keeps its objects, so it is only carried along).
namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}
}
