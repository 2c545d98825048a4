/*
 * Data template for Xamarin.Forms whose content is declared in the paired XAML file.
 */
using Xamarin.Forms;

namespace BathCheck.Forms.Templates
{
    /// <summary>
    /// AccountTemplate_Android
    /// </summary>
    public partial class AccountTemplate_Android : DataTemplate
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AccountTemplate_Android()
        {
            // Loads the XAML-declared template content into this instance.
            InitializeComponent();
        }
    }
}
