/*
 * Code-behind for a XAML resource dictionary whose entries the constructor loads.
 */
using Xamarin.Forms;

namespace weldaBex.Styles {
	public partial class Colors : ResourceDictionary {
		public Colors() {
			// Loads the paired XAML so its resources exist before lookup.
			InitializeComponent();
		}
	}
}
