/*
 * Code-behind page, typed to PdfViewViewModel through BasePage, whose constructor only loads its
 * XAML.
 */
namespace BathCheck.Forms.Pages
{
    using BathCheck.ViewModels.Products;


    public partial class PdfViewPage : BasePage<PdfViewViewModel>
    {
        public PdfViewPage()
        {
            InitializeComponent();
        }
    }
}
