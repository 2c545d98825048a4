/*
 * Code-behind for a XAML resource dictionary, populated from markup on construction.
 */
using Xamarin.Forms;

namespace weldaBex.Styles {
	public partial class FontStyles : ResourceDictionary {
		
		public FontStyles() {
			// Without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
