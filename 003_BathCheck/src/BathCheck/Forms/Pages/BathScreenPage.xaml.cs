/*
 * Page code-behind typing BasePage with BathScreenViewModel; its constructor only loads the XAML
 * layout.
 */
namespace BathCheck.Forms.Pages
{
	public partial class BathScreenPage : BasePage<BathCheck.ViewModels.Wizard.Bath.BathScreenViewModel>
	{
		public BathScreenPage()
		{
			InitializeComponent();
		}
	}
}
