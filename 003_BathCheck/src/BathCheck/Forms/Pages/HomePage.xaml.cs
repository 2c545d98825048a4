/*
 * Xamarin.Forms page code-behind whose base class takes HomeViewModel as type argument.
 */
using BathCheck.ViewModels;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages {
	public partial class HomePage : BasePage<HomeViewModel> {
		public HomePage() {
			// Controls declared in the XAML exist only after this call.
			InitializeComponent();
		}
	}
}
