// Stands in for Xamarin.CommunityToolkit's XAML namespace mapping and its XCT helper.
// Here it maps http://xamarin.com/schemas/2020/toolkit to this assembly's namespaces, so XAML
// (and XamlC) finds every xct: type, and offers the Init the app calls at start-up.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Behaviors")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.Helpers
{
    /// <summary>
    /// The toolkit's start-up hook.
    /// </summary>
    public static class XCT
    {
        /// <summary>
        /// Called once at start-up. There is nothing to initialise here: no platform renderers are
        /// registered, and the XAML mapping lives in this assembly's XmlnsDefinition attributes.
        /// </summary>
        public static void Init()
        {
        }
    }
}
