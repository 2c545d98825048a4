/*
 * Code-behind whose constructor populates this resource dictionary from its companion XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace weldaBex.Styles
{
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            InitializeComponent();
        }
    }
}
