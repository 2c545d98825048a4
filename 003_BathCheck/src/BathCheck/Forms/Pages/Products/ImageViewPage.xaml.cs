/*
 * Code-behind page, typed to ImageViewViewModel through BasePage, whose constructor only loads its
 * XAML.
 */
namespace BathCheck.Forms.Pages
{
    using BathCheck.ViewModels.Products;


    public partial class ImageViewPage : BasePage<ImageViewViewModel>
    {
        public ImageViewPage()
        {
            InitializeComponent();
        }
    }
}
