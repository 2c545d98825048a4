/*
 * A grid-based wizard button bar, laid out by its compiled XAML partial, that exposes two bindable
 * properties: the next-button text and a reset flag. Host pages can set or bind them like any
 * Xamarin.Forms property.
 */
using BathCheck.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardButtons : Grid
    {
        /// <summary>
        /// Defaults to the localized AppText.Next until a page sets or binds another value.
        /// </summary>
        public static readonly BindableProperty NextTextProperty =
            BindableProperty.Create(
                nameof(NextText),
                typeof(string),
                typeof(WizardButtons),
                AppText.Next);

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static readonly BindableProperty HasResetProperty =
            BindableProperty.Create(
                nameof(HasReset),
                typeof(bool),
                typeof(WizardButtons),
                false);

        public WizardButtons()
        {
            // Builds the children declared in the XAML partial.
            InitializeComponent();
        }

        public string NextText
        {
            // Reads go through the bindable-property store, so bound or styled values are
            // returned.
            get => (string)GetValue(NextTextProperty);
            set => SetValue(NextTextProperty, value);
        }

        public bool HasReset
        {
            get => (bool)GetValue(HasResetProperty);
            set => SetValue(HasResetProperty, value);
        }
    }
}
