/*
 * Tabbed page whose code-behind only loads its XAML markup.
 */
using BathCheck.Resources;
using BathCheck.Forms.Pages;


namespace BathCheck.Forms
{
    public partial class AppTabs : Xamarin.Forms.TabbedPage
    {
        public AppTabs()
        {
            InitializeComponent();
        }
    }
}
