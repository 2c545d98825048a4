/*
 * The constructor builds two parts: a tile of framed image, name and tick, then an accessories
 * link under it. Every binding except the link's command uses source: this, so the page sets these
 * as plain properties on the control. The link's command instead comes from the binding context
 * the control inherits.
 */
using System.Windows.Input;
using BathCheck.Resources;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace BathCheck.Forms.Controls
{
    /// <summary>
    /// A seat on the results page: its image and name, a tick while selected, and a link to its
    /// accessories. A tap runs ModelTappedCommand with ImageName; the link runs the page's
    /// ShowAccessoriesCommand with ImageName.
    /// </summary>
    public class ReviewProduct : StackLayout
    {
        public static readonly BindableProperty ProductProperty = BindableProperty.Create(nameof(Product), typeof(string), typeof(ReviewProduct), null);

        public static readonly BindableProperty ImageNameProperty = BindableProperty.Create(nameof(ImageName), typeof(string), typeof(ReviewProduct), null);

        /// <summary>
        /// It defaults to false, so a tile shows no tick until the page sets or binds IsSelected.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(ReviewProduct), false);

        public static readonly BindableProperty ModelTappedCommandProperty = BindableProperty.Create(nameof(ModelTappedCommand), typeof(ICommand), typeof(ReviewProduct), null);

        public ReviewProduct()
        {
            var image = new Image { HeightRequest = 120, Aspect = Aspect.AspectFit };
            image.SetBinding(Image.SourceProperty, new Binding(nameof(ImageName), source: this));

            var name = new Label { HorizontalTextAlignment = TextAlignment.Center };
            name.SetBinding(Label.TextProperty, new Binding(nameof(Product), source: this));
            name.SetDynamicResource(Label.TextColorProperty, "PrimaryWhite");

            // The tick stays in the layout at all times, and IsSelected only changes its
            // visibility. A hidden child takes no space in the StackLayout.
            var tick = new Label { Text = "✓", HorizontalTextAlignment = TextAlignment.Center };
            tick.SetBinding(IsVisibleProperty, new Binding(nameof(IsSelected), source: this));
            tick.SetDynamicResource(Label.TextColorProperty, "SecondaryBrandColor");

            var tile = new StackLayout { Children = { new Frame { Padding = 2, Content = image }, name, tick } };
            // TouchEffect's command and parameter are attached properties set on the whole tile,
            // so a tap anywhere on the image, name or tick runs the command.
            tile.SetBinding(TouchEffect.CommandProperty, new Binding(nameof(ModelTappedCommand), source: this));
            tile.SetBinding(TouchEffect.CommandParameterProperty, new Binding(nameof(ImageName), source: this));

            // The link text is read from the app's resource strings once, when the control is
            // built, and is not bound.
            var accessories = new Label { Text = AppText.ResultsPlusAccessories, TextDecorations = TextDecorations.Underline, HorizontalTextAlignment = TextAlignment.Center };
            accessories.SetDynamicResource(Label.TextColorProperty, "SecondaryBrandColor");
            // This binding has no source, so it resolves against the inherited binding context. If
            // that context has no ShowAccessoriesCommand, tapping the link runs nothing.
            accessories.SetBinding(TouchEffect.CommandProperty, "ShowAccessoriesCommand");
            accessories.SetBinding(TouchEffect.CommandParameterProperty, new Binding(nameof(ImageName), source: this));

            Children.Add(tile);
            Children.Add(accessories);
        }

        public string Product
        {
            get => (string)GetValue(ProductProperty);
            set => SetValue(ProductProperty, value);
        }

        public string ImageName
        {
            get => (string)GetValue(ImageNameProperty);
            set => SetValue(ImageNameProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        public ICommand ModelTappedCommand
        {
            get => (ICommand)GetValue(ModelTappedCommandProperty);
            set => SetValue(ModelTappedCommandProperty, value);
        }
    }
}
