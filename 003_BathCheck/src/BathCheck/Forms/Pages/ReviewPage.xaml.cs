/*
 * Builds the review page's list item template in code and attaches it in the constructor. Each
 * item becomes a three-column grid with a 60-wide image frame, a label composed from the item's
 * Name, Code, ExtraInfo and Quantity, and a pair of minus and plus buttons, with a separator row
 * underneath. Tapping a row runs the item's own TapCommand. The minus and plus buttons run
 * commands on the page's binding context and pass the item as the parameter. Colours are dynamic
 * resources, so they follow changes to those resource keys.
 */
using System;
using BathCheck.Resources;
using BathCheck.ViewModels.Wizard;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace BathCheck.Forms.Pages;

public partial class ReviewPage : BasePage<ReviewViewModel>
{
    public ReviewPage()
    {
        InitializeComponent();
        BindableLayout.SetItemTemplate(itemsList, CreateItemTemplate());
    }

    DataTemplate CreateItemTemplate()
    {
        // The factory runs once per list item, so each row gets its own grid and child views, and
        // bindings inside resolve against that item.
        return new DataTemplate(() =>
        {
            var grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 60 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 60 }
                }
            };
            grid.SetBinding(Xamarin.CommunityToolkit.Effects.TouchEffect.CommandProperty, new Binding("TapCommand"));

            grid.Children.Add(CreateButtonView(new Binding("Image")));
            grid.Children.Add(CreateButtonInnerView());

            var quantityModifiers = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetColumn(quantityModifiers, 2);
            // The buttons show or hide with the item's IsRequired value passed through the
            // NotConverter resource.
            quantityModifiers.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsRequired", converter: (IValueConverter)FindStaticResource("NotConverter")));
            // These bindings use the page as their source, so MinusCommand and PlusCommand come
            // from the page's view model rather than from the item. The item reaches them as the
            // command parameter set in CreateQuantityModifierButtonView.
            quantityModifiers.Children.Add(CreateQuantityModifierButtonView(new Binding("BindingContext.MinusCommand", source: ReviewPageRef), "-"));
            quantityModifiers.Children.Add(CreateQuantityModifierButtonView(new Binding("BindingContext.PlusCommand", source: ReviewPageRef), "+"));
            grid.Children.Add(quantityModifiers);

            var separator = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 0.6,
                Margin = new Thickness(0, 10, 0, 5)
            };
            Grid.SetRow(separator, 1);
            Grid.SetColumnSpan(separator, 3);
            separator.SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondaryGray");
            grid.Children.Add(separator);

            return grid;
        });
    }

    /// <summary>
    /// Looks in the page's own resources first and falls back to the application-wide dictionary
    /// when the page has none or lacks the key.
    /// </summary>
    object FindStaticResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;

        return Application.Current.Resources[key];
    }

    /// <summary>
    /// The frame has no padding and a fixed height of 60, matching column 0's width, and stays in
    /// the default row 0, column 0.
    /// </summary>
    Frame CreateButtonView(Binding buttonImageBinding)
    {
        var image = new Xamarin.Forms.Image();
        image.SetBinding(Xamarin.Forms.Image.SourceProperty, buttonImageBinding);

        return new Frame()
        {
            Padding = 0,
            HeightRequest = 60,
            VerticalOptions = LayoutOptions.Center,
            Content = image
        };
    }

    Label CreateButtonInnerView()
    {
        var label = new Label { Margin = new Thickness(20,0,0,0), VerticalTextAlignment=TextAlignment.Center };
        Grid.SetColumn(label, 1);
        label.SetDynamicResource(Label.TextColorProperty, "PrimaryWhite");

        // For example, Name "Soap", Code "A1", ExtraInfo "large" and Quantity 2 render as "Soap
        // (A1) large x 2", with only " (A1)" in bold.
        var codeSpan = CreateBoundSpan("Code", " ({0})");
        codeSpan.FontAttributes = FontAttributes.Bold;

        label.FormattedText = new FormattedString { Spans = {
            CreateBoundSpan("Name"),
            codeSpan,
            new Span { Text = " " },
            CreateBoundSpan("ExtraInfo"),
            CreateBoundSpan("Quantity", " x {0}")
        } };

        return label;
    }

    /// <summary>
    /// When stringFormat is given, the bound value is inserted at {0}. Otherwise the value's text
    /// is shown unchanged.
    /// </summary>
    Span CreateBoundSpan(string path, string stringFormat = null)
    {
        var span = new Span();
        span.SetBinding(Span.TextProperty, new Binding(path, stringFormat: stringFormat));
        return span;
    }

    Grid CreateQuantityModifierButtonView(BindingBase commandBinding, string symbol) 
    {
        var ellipse = new Ellipse { HeightRequest = 25, WidthRequest = 25, VerticalOptions = LayoutOptions.Center };
        ellipse.SetDynamicResource(Shape.StrokeProperty, "SecondaryBrandColorBrush");

        // A TranslationY of -1 nudges the symbol up one unit inside the 25-by-25 circle.
        var label = new Label {
            Text = symbol,
            TranslationY = -1,
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalTextAlignment = TextAlignment.Center
        };
        label.SetDynamicResource(Label.TextColorProperty, "SecondaryBrandColor");

        var button = new Grid() {
            Children = {
                ellipse,
                label
            }
        };
        button.SetBinding(Xamarin.CommunityToolkit.Effects.TouchEffect.CommandProperty, commandBinding);
        // Binding to "." passes the row's item itself, so the shared page command knows which item
        // to change.
        button.SetBinding(Xamarin.CommunityToolkit.Effects.TouchEffect.CommandParameterProperty, new Binding("."));
        button.SetValue(Xamarin.CommunityToolkit.Effects.TouchEffect.NativeAnimationProperty, true);

        return button;
    }
}
