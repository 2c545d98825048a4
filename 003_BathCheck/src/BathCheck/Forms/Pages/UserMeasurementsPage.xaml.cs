/*
 * Code-behind page whose view model type is fixed to UserMeasurementsViewModel through the
 * BasePage type argument.
 */
using BathCheck.ViewModels.Wizard;

namespace BathCheck.Forms.Pages
{
    /// <summary>
    /// Interaction logic for UserMeasurementsPage.xaml
    /// </summary>
    public partial class UserMeasurementsPage : BasePage<UserMeasurementsViewModel>
    {
        public UserMeasurementsPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page shows no
            // markup content.
            InitializeComponent();
        }
    }
}
