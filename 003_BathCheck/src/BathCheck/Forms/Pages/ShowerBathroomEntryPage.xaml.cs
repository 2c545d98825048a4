/*
 * Code-behind for a page typed to ShowerBathroomEntryViewModel through BasePage, whose XAML is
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
    public partial class ShowerBathroomEntryPage : BasePage<ShowerBathroomEntryViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the XAML-declared controls; without it the page would show
        /// nothing.
        /// </summary>
        public ShowerBathroomEntryPage() => InitializeComponent();
    }
}
