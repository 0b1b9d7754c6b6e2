// Stand-in for Xamarin.Forms.Svg's SvgImageSource: an image source over an .svg embedded in a
// registered assembly, handed to the platform as the resource's stream.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Xamarin.Forms.Svg
{
    public class SvgImageSource : StreamImageSource
    {
        static readonly List<Assembly> assemblies = new List<Assembly>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterAssembly()
        {
            assemblies.Add(Assembly.GetCallingAssembly());
        }

        public static ImageSource FromSvgResource(string resource)
        {
            var assembly = assemblies.FirstOrDefault(x => x.GetManifestResourceNames().Contains(resource));
            return new SvgImageSource
            {
                Stream = token => Task.FromResult(assembly?.GetManifestResourceStream(resource))
            };
        }
    }
}
