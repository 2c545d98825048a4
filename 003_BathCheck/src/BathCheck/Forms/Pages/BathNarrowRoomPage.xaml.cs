/*
 * Page code-behind typing BasePage with BathNarrowRoomViewModel; its constructor only loads the
 * XAML layout.
 */
namespace BathCheck.Forms.Pages
{
	public partial class BathNarrowRoomPage : BasePage<BathCheck.ViewModels.Wizard.Bath.BathNarrowRoomViewModel>
	{
		public BathNarrowRoomPage()
		{
			InitializeComponent();
		}
	}
}
