using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    public partial class PrivacyPolicyPage : BasePage<BathCheck.ViewModels.PrivacyPolicyViewModel>
    {
        public PrivacyPolicyPage()
        {
            // Loads the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
