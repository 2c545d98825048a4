/*
 * Code-behind for a resource dictionary whose entries are declared in XAML and compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldaBex.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalStyles : Xamarin.Forms.ResourceDictionary
    {
        public GlobalStyles()
        {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        } 
    }
}
