/*
 * A Frame laid out as a horizontal row of a label and a small icon, bound to the control's own
 * Text and Icon properties. The background and text colours come from dynamic resource keys, so a
 * change to the resource reaches the button.
 */
using Xamarin.Forms;

namespace BathCheck.Forms.Controls
{
    /// <summary>
    /// A rounded button showing Text beside an optional Icon; the page puts the touch effect's
    /// command on it.
    /// </summary>
    public class PrimaryButton : Frame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(PrimaryButton), null);

        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(PrimaryButton), null);

        public PrimaryButton()
        {
            Padding = new Thickness(14, 10);
            CornerRadius = 5;
            // The colour is a dynamic resource, not a fixed colour, so SecondaryButton can set
            // another key after this constructor runs and its key is the one that holds.
            SetDynamicResource(BackgroundColorProperty, "PrimaryBrandColor");

            var label = new Label { VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetDynamicResource(Label.TextColorProperty, "PrimaryWhite");

            var icon = new Image { WidthRequest = 15, HeightRequest = 15, VerticalOptions = LayoutOptions.Center };
            // Icon is a string, and the binding converts it to an image source, so the page can
            // give a plain file name.
            icon.SetBinding(Image.SourceProperty, new Binding(nameof(Icon), source: this));

            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { label, icon } };
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }
    }
}
