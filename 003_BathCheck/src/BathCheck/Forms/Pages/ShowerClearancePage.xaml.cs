/*
 * Code-behind for a page typed to ShowerClearanceViewModel through BasePage, whose XAML is
 * compiled at build time.
 */
using BathCheck.Forms.Controls;
using BathCheck.Resources;
using BathCheck.ViewModels.Wizard.Shower;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowerClearancePage : BasePage<ShowerClearanceViewModel>
    {
        /// <summary>
        /// The constructor only loads the page's XAML layout; any behaviour beyond that lives in
        /// BasePage or the markup.
        /// </summary>
        public ShowerClearancePage() => InitializeComponent();
    }
}
