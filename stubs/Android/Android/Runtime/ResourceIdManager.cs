// Stand-in for Mono.Android's Android.Runtime.ResourceIdManager: the generated Resource class calls
// it to update library resource ids; there are no library resources here.
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues ()
		{
		}
	}
}
