/*
 * About screen page, typed to AboutViewModel through BasePage, with its XAML compiled at build
 * time.
 */
using BathCheck.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : BasePage<AboutViewModel>
    {
        public AboutPage()
        {
            // Loads the controls declared in the XAML markup.
            InitializeComponent();
        }
    }
}
