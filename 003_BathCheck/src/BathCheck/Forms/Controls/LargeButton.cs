/*
 * A Frame whose only child is a centred label. The label's text follows the Text bindable
 * property, and its colour comes from a dynamic resource.
 */
using Xamarin.Forms;

namespace BathCheck.Forms.Controls
{
    /// <summary>
    /// A wide, tall choice button showing Text; the page puts the touch effect's command on it.
    /// </summary>
    public class LargeButton : Frame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LargeButton), null);

        public LargeButton()
        {
            Padding = new Thickness(20, 30);
            Margin = new Thickness(0, 0, 0, 15);
            CornerRadius = 5;

            var label = new Label { FontSize = 20, HorizontalTextAlignment = TextAlignment.Center };
            // With source: this, the label binds to this control's own Text, not to the binding
            // context the page passes down.
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetDynamicResource(Label.TextColorProperty, "PrimaryGray");
            Content = label;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
