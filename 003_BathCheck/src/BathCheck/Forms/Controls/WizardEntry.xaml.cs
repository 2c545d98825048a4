/*
 * A floating-label text entry: its placeholder rests over the input and, once the entry gains
 * focus or already holds bound text, slides up 20 units over 100 ms and shrinks to the small font
 * size. When focus leaves and the text is empty, the placeholder slides back to 0 and returns to
 * the medium size. Focus events and taps on the control all reach ControlFocused or
 * ControlUnfocused through the main thread, because they run view animations. The placeholder's
 * current font size serves as the shared record of whether the label is raised.
 */
using System.Threading.Tasks;
using SolvaNex.Toolkit.Core.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardEntry : ContentView
    {
        public WizardEntry()
        {
            InitializeComponent();
        }

        #region Bindable Properties

        /// <summary>
        /// Two-way by default, so typed text flows back to the bound source; whether it is empty
        /// decides if the placeholder may drop back down.
        /// </summary>
        public static readonly BindableProperty EntryTextProperty =
            BindableProperty.Create(
                nameof(EntryText),
                typeof(string),
                typeof(WizardEntry),
                defaultValue: default(string), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderTextProperty =
            BindableProperty.Create(
                nameof(PlaceholderText),
                typeof(string),
                typeof(WizardEntry),
                defaultValue: default(string), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TextChangedCommandProperty =
            BindableProperty.Create(
                nameof(TextChangedCommand),
                typeof(System.Windows.Input.ICommand),
                typeof(WizardEntry),
                defaultValue: default(System.Windows.Input.ICommand), defaultBindingMode: BindingMode.OneWay);

        public string EntryText
        {
            get => (string)GetValue(EntryTextProperty);
            set => SetValue(EntryTextProperty, value);
        }

        public string PlaceholderText
        {
            get => (string)GetValue(PlaceholderTextProperty);
            set => SetValue(PlaceholderTextProperty, value);
        }

        public System.Windows.Input.ICommand TextChangedCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(TextChangedCommandProperty);
            set => SetValue(TextChangedCommandProperty, value);
        }

        #endregion Bindable Properties

        #region Public Methods

        /// <summary>
        /// A new binding context can bring existing text, so the placeholder is raised at once and
        /// does not sit over that text; with empty text nothing moves.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (!EntryText.IsNullOrEmpty())
                {
                    var value = -20;
                    await placeholderContainer.TranslateTo(0, value, 100, Easing.Linear);
                    placeholderText.FontSize = _smallFontSize;
                }
            });
        }

        private async Task ControlFocused()
        {
            customEntry.Focus();

            // The font size stands in for a raised flag: at 11 the label is already up, so
            // repeated focus or taps skip the animation.
            if (placeholderText.FontSize != _smallFontSize)
            {
                var value = -20;
                await placeholderContainer.TranslateTo(0, value, 100, Easing.Linear);
                placeholderText.FontSize = _smallFontSize;
            }
        }

        private async Task ControlUnfocused()
        {
            // If there is no text, return the placeholder to its initial state
            if (EntryText.IsNullOrEmpty())
            {
                // Y of 0 is the resting position, the reverse of the -20 offset used when raising.
                await placeholderContainer.TranslateTo(0, 0, 100, Easing.Linear);
                placeholderText.FontSize = _mediumFontSize;
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void CustomEntryFocused(object sender, FocusEventArgs e)
        {
            // Acts only when the event reports a gained focus.
            if (e.IsFocused)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await ControlFocused();
                });
            }
        }

        private void CustomEntryUnfocused(object sender, FocusEventArgs e)
        {
            // Acts only when the event reports a lost focus.
            if (!e.IsFocused)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await ControlUnfocused();
                });
            }
        }

        #endregion Private Methods

        #region Event Methods

        /// <summary>
        /// A tap anywhere on the control behaves like focusing the entry itself, giving it input
        /// focus and raising the placeholder.
        /// </summary>
        private void WizardEntryTapped(object sender, System.EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await ControlFocused();
            });
        }

        #endregion Event Methods

        #region Private Fields

        /// <summary>
        /// ControlFocused compares the placeholder's size to this value exactly, so changing it
        /// also changes which state counts as raised.
        /// </summary>
        private double _smallFontSize = 11;
        private double _mediumFontSize = 16;

        #endregion Private Fields
    }
}
