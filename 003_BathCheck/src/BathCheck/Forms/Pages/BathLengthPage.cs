/*
 * Code-behind that pairs its XAML layout with BathLengthViewModel through BasePage.
 */
using BathCheck.Forms.Controls;
using BathCheck.Resources;
using BathCheck.ViewModels.Wizard.Bath;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    public partial class BathLengthPage : BasePage<BathLengthViewModel>
    {
        /// <summary>
        /// Builds the controls declared in the XAML.
        /// </summary>
        public BathLengthPage() => InitializeComponent();
    }
}
