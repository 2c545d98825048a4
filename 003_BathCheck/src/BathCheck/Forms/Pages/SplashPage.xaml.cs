/*
 * Splash screen page whose layout and content come entirely from compiled XAML; it derives
 * straight from ContentPage rather than BasePage.
 */
using BathCheck.ViewModels;
using BathCheck.ViewModels.Wizard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SplashPage : ContentPage
    {
        public SplashPage()
        {
            // Builds the controls declared in the XAML; no other setup runs here.
            InitializeComponent();
        }
    }
}
