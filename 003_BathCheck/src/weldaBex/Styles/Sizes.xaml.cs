/*
 * Code-behind that fills this resource dictionary from the entries declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldaBex.Styles
{
    public partial class Sizes : ResourceDictionary
    {
        public Sizes()
        {
            InitializeComponent();
        }
    }
}
