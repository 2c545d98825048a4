/*
 * Bathroom entry step of the bath wizard, with BathBathroomEntryViewModel as the BasePage type
 * argument and all layout in compiled XAML.
 */
using BathCheck.ViewModels.Wizard.Bath;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BathBathroomEntryPage : BasePage<BathBathroomEntryViewModel>
    {
        public BathBathroomEntryPage()
        {
            InitializeComponent();
        }
    }
}
