using BathCheck.ViewModels.Products;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Pages
{
    public partial class ProductDetailsPage : BasePage<ProductDetailsViewModel>
    {
        private DataTemplate CreateImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new Image
                {
                    Aspect = Aspect.AspectFit
                };
                // Binding to "." uses each item itself as the image source.
                image.SetBinding(Image.SourceProperty, ".");
                // Rounds all four corners by 5 units.
                image.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(5));
                return image;
            });
        }

        private DataTemplate CreateVideoTemplate()
        {
            return new DataTemplate(() =>
            {
                // The bottom margin spaces one video from the next.
                var layout = new StackLayout
                {
                    Margin = new Thickness(0, 0, 0, 15)
                };

                var thumbnail = new Image();
                thumbnail.SetBinding(Image.SourceProperty, "Image");
                // The item is this template's binding context, so the command is read from
                // ProductDetailsPageRef's BindingContext instead.
                thumbnail.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.VideoTappedCommand", source: ProductDetailsPageRef));
                // Each tap passes the tapped item's own Link to that command.
                thumbnail.SetBinding(TouchEffect.CommandParameterProperty, "Link");
                layout.Children.Add(thumbnail);

                var title = new Label();
                title.SetBinding(Label.TextProperty, "Name");
                title.SetDynamicResource(Label.TextColorProperty, "PrimaryWhite");
                layout.Children.Add(title);

                return layout;
            });
        }
    }
}
