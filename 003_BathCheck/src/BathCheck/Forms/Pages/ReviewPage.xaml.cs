using BathCheck.ViewModels.Wizard;
using Xamarin.Forms;

namespace BathCheck.Forms.Pages;

public partial class ReviewPage : BasePage<ReviewViewModel>
{
    public ReviewPage()
    {
        // Loads the XAML layout; named controls stay null until this runs.
        InitializeComponent();
    }
}
