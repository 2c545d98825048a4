/*
 * Bath height step of the wizard, with BathHeightViewModel as the BasePage type argument and
 * layout in compiled XAML.
 */
using BathCheck.ViewModels.Wizard.Bath;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BathHeightPage : BasePage<BathHeightViewModel>
	{
		public BathHeightPage()
		{
			InitializeComponent();
		}
	}
}
