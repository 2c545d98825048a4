/*
 * Code-behind for a XAML page whose base, BasePage, takes BathWidthViewModel as its type argument;
 * the XAML is compiled at build time.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BathCheck.Resources;
using BathCheck.Forms.Controls;
using BathCheck.ViewModels.Wizard.Bath;

namespace BathCheck.Forms.Pages
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:DoNotDirectlyInstantiateComplexTypesInXamlOrResx", Justification = "Generated code from Xamarin.Forms.")]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BathWidthPage : BasePage<BathWidthViewModel>
	{
		public BathWidthPage()
		{
			// Builds the controls declared in the page's XAML, so it must run before any of them
			// are used.
			InitializeComponent();
		}
	}
}
