/*
 * Builds a product details page whose carousel image and video list item templates are made in
 * code, and highlights one of four section tabs when a "ChangeState" message arrives. The page
 * subscribes to that message in OnAppearing and removes the subscription in OnDisappearing, so the
 * handler is tied to the page being shown. The video template binds each tap back to a command on
 * the page's view model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BathCheck.Forms.Resources;
using BathCheck.Models;
using BathCheck.ViewModels.Products;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Image = Xamarin.Forms.Image;

namespace BathCheck.Forms.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailsPage : BasePage<ProductDetailsViewModel>
    {
        public ProductDetailsPage()
        {
            InitializeComponent();
            // The named views carouselView and videoLayout come from InitializeComponent, so the
            // templates can only be assigned after it runs.
            carouselView.ItemTemplate = CreateImageTemplate();
            BindableLayout.SetItemTemplate(videoLayout, CreateVideoTemplate());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The handler first turns all four tabs gray so that only the matching tab ends up
            // highlighted; an unmatched string such as "Reviews" leaves all four gray.
            MessagingCenter.Subscribe<object, string>(this, "ChangeState", async (sender, arg) =>
            {
                about.BackgroundColor    = AppColors.SecondaryGray;
                video.BackgroundColor    = AppColors.SecondaryGray;
                dimension.BackgroundColor= AppColors.SecondaryGray;
                accessory.BackgroundColor= AppColors.SecondaryGray;

                switch (arg)
                {
                    case "About":
                        about.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;

                    case "Videos":
                        video.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;

                    case "Dimensions":
                        dimension.BackgroundColor = AppColors.PrimaryBrandColor;
                        break;

                    case "Accessories":
                        accessory.BackgroundColor = AppColors.PrimaryBrandColor;

                        // On iOS, Accessories is set to an empty list, then after 150 ms to a new
                        // copy of the saved list, giving two separate assignments; a null
                        // Accessories makes the List constructor throw.
                        if (DeviceInfo.Platform == DevicePlatform.iOS)
                        {
                            var acc = ViewModel.Accessories;
                            ViewModel.Accessories = new List<ProductGroup>();
                            await Task.Delay(150);
                            ViewModel.Accessories = new List<ProductGroup>(acc);
                        }
                        break;
                }
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The type arguments and message name match the Subscribe call in OnAppearing.
            MessagingCenter.Unsubscribe<object, string>(this, "ChangeState");
        }

        private DataTemplate CreateImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new Image
                {
                    Aspect = Aspect.AspectFit
                };
                // The "." path binds Source to the item itself, so carousel items must already be
                // image sources.
                image.SetBinding(Image.SourceProperty, ".");
                image.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(5));
                return image;
            });
        }

        private DataTemplate CreateVideoTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Margin = new Thickness(0, 0, 0, 15)
                };

                var thumbnail = new Image();
                thumbnail.SetBinding(Image.SourceProperty, "Image");
                // Each item's binding context is a video entry, so the command is reached through
                // the page reference's BindingContext, with the entry's Link as its parameter.
                thumbnail.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.VideoTappedCommand", source: ProductDetailsPageRef));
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
