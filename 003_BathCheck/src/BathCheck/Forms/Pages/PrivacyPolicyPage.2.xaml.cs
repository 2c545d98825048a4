namespace BathCheck.Forms.Pages
{
    using BathCheck.ViewModels;


    public partial class PrivacyPolicyPage : BasePage<PrivacyPolicyViewModel>
    {
        public PrivacyPolicyPage()
        {
            // Loads PrivacyPolicyPage.xaml; must run before any controls declared there are used.
            InitializeComponent();
        }
    }
}
