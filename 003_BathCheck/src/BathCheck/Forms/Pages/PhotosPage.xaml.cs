/*
 * Code-behind for a XAML page typed to the wizard's photos view model.
 */
using BathCheck.Forms.Controls;
using Xamarin.Forms;

namespace BathCheck.Forms.Pages
{
    public partial class PhotosPage : BasePage<ViewModels.Wizard.PhotosViewModel>
    {
        public PhotosPage()
        {
            // Builds the page's controls from its paired XAML markup.
            InitializeComponent();
        }
    }
}
