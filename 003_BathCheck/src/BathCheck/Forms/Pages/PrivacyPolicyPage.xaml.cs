/*
 * Xamarin.Forms page that loads its XAML layout and derives from BasePage typed with
 * PrivacyPolicyViewModel.
 */
using BathCheck.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    public partial class PrivacyPolicyPage : BasePage<PrivacyPolicyViewModel>
    {
        public PrivacyPolicyPage()
        {
            // Loads the XAML-declared layout, so controls named in XAML exist only after this
            // call.
            InitializeComponent();
        }
    }
}
