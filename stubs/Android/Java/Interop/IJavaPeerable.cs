// Stand-in for Java.Interop's IJavaPeerable: marks a managed peer of a Java object (every one here
// derives from Java.Lang.Object, which carries the handle).
namespace Java.Interop
{
	public interface IJavaPeerable
	{
	}
}
