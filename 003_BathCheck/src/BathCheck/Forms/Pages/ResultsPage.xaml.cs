/*
 * Results page typed to ResultsViewModel through BasePage, with no logic of its own.
 */
using BathCheck.ViewModels.Wizard;
using Xamarin.Forms;

namespace BathCheck.Forms.Pages
{
    public partial class ResultsPage : BasePage<ResultsViewModel>
    {
        public ResultsPage()
        {
            // Builds the controls declared in the matching XAML markup.
            InitializeComponent();
        }
    }
}
