/*
 * A XAML-compiled settings page whose generic base is typed on SettingsViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BathCheck.ViewModels;

namespace BathCheck.Forms.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BasePage<SettingsViewModel> {
        public SettingsPage() {
            // Builds the controls declared in the page's XAML before anything uses them.
            InitializeComponent();

        }
    }
}
