/*
 * Code-behind whose constructor loads this dictionary's resources from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldaBex.Styles
{
    public partial class MainTheme : ResourceDictionary
    {
		public MainTheme()
		{
			InitializeComponent();
		}
	}
}
