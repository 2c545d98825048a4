/*
 * Compiled XAML page whose only logic is inheriting BasePage with ShowerDoorSizeViewModel as its
 * type argument.
 */
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowerDoorSizePage : BasePage<BathCheck.ViewModels.Wizard.Shower.ShowerDoorSizeViewModel>
    {
        public ShowerDoorSizePage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
