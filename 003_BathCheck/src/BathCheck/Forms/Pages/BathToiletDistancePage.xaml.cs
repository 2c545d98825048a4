/*
 * Code-behind for a XAML page whose base class is parameterized with BathToiletDistanceViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
  public partial class BathToiletDistancePage : BasePage<BathCheck.ViewModels.Wizard.Bath.BathToiletDistanceViewModel>
  {
    public BathToiletDistancePage()
    {
      // Loads the page's XAML markup so its elements exist after construction.
      InitializeComponent();
    }
  }
}
