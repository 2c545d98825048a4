/*
 * Page whose AccountViewModel is resolved and initialised by BasePage.
 */
using BathCheck.ViewModels;

namespace BathCheck.Forms.Pages
{
    public partial class AccountPage : BasePage<AccountViewModel>
    {
        public AccountPage()
        {
            InitializeComponent();
        }
    }
}
