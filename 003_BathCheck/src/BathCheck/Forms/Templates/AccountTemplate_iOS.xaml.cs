/*
 * A data template compiled from XAML, with its layout defined in the paired markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Templates {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class AccountTemplate_iOS : DataTemplate {
		public AccountTemplate_iOS () {
			// Builds the template's content from the compiled XAML.
			InitializeComponent ();
        }
    }
}
