// Stand-in for Mono.Android's Android.Content.FileCreationMode (Context.MODE_* values).
namespace Android.Content
{
	public enum FileCreationMode
	{
		Private = 0,
	}
}
