/*
 * Code-behind for a XAML page typed to ShowerStepViewModel through BasePage; it only loads its
 * compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BathCheck.ViewModels.Wizard.Shower;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowerStepPage : BasePage<ShowerStepViewModel>
    {
        public ShowerStepPage()
        {
            // Builds the XAML-declared controls, so any code using named elements must run after
            // this call.
            InitializeComponent();
        }
    } 
}
