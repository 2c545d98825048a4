/*
 * Page for LocationViewModel, inheriting its view-model wiring from BasePage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BathCheck.ViewModels.Wizard;
using BathCheck.Resources;
using BathCheck.Forms.Controls;

namespace BathCheck.Forms.Pages
{
    public partial class LocationPage : BasePage<LocationViewModel>
    {
        public LocationPage()
        {
            // Builds the controls declared in this page's XAML, so it must run first.
            InitializeComponent();
        }
    }
}
