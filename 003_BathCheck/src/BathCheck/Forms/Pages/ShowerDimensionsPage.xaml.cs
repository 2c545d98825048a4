/*
 * Compiled XAML page whose only logic is inheriting BasePage with ShowerDimensionsViewModel as its
 * type argument.
 */
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowerDimensionsPage : BasePage<BathCheck.ViewModels.Wizard.Shower.ShowerDimensionsViewModel>
    {
        public ShowerDimensionsPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
