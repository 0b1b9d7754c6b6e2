using Xamarin.Forms.Xaml;

// Every page's XAML is compiled at build time, so a XAML error fails the build instead of the page.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
