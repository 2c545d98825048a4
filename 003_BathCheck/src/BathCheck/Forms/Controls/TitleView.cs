using Xamarin.Forms;

namespace BathCheck.Forms.Controls
{
    /// <summary>
    /// The navigation bar's title: the page title style, showing Title when one is set.
    /// </summary>
    public class TitleView : Label
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TitleView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).Text = (string)newValue);

        public TitleView()
        {
            SetDynamicResource(StyleProperty, "PageTitle");
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
    }
}
