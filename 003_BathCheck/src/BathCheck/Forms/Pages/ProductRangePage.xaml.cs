/*
 * Builds the product range page from its XAML, then sets the scroll view's margin from the view
 * model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BathCheck.Resources;
using BathCheck.ViewModels;
using BathCheck.ViewModels.Products;

using BathCheck.Forms.Controls;

namespace BathCheck.Forms.Pages
{
	public partial class ProductRangePage : BasePage<ProductRangeViewModel>
	{
		public ProductRangePage()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates scrollView; Margin entries 0 to 3
			// become left, top, right and bottom.
			scrollView.Margin = new Thickness(ViewModel.Margin[0], ViewModel.Margin[1], ViewModel.Margin[2], ViewModel.Margin[3]);
		}
	}
}
