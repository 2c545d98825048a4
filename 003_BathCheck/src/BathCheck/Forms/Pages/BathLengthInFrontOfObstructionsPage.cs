/*
 * Code-behind that pairs its XAML layout with BathLengthInFrontOfObstructionsViewModel through the
 * generic BasePage.
 */
using BathCheck.Forms.Controls;
using BathCheck.Resources;
using BathCheck.ViewModels.Wizard.Bath;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    public partial class BathLengthInFrontOfObstructionsPage : BasePage<BathLengthInFrontOfObstructionsViewModel>
    {
        /// <summary>
        /// Loads the controls declared in the XAML; without this call the page would be empty.
        /// </summary>
        public BathLengthInFrontOfObstructionsPage() => InitializeComponent();
    }
}
