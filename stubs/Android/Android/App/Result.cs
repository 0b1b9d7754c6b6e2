// Stand-in for Mono.Android's Android.App.Result (Activity.RESULT_* values).
namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}
}
