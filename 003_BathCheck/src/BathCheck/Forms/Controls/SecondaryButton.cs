using Xamarin.Forms;

namespace BathCheck.Forms.Controls
{
    /// <summary>
    /// The PrimaryButton in the secondary colour, for Back and Reset.
    /// </summary>
    public class SecondaryButton : PrimaryButton
    {
        public SecondaryButton()
        {
            SetDynamicResource(BackgroundColorProperty, "SecondaryGray");
        }
    }
}
