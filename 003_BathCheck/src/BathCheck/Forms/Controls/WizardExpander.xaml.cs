/*
 * An expandable wizard section for Xamarin.Forms. It exposes a title, description, image,
 * expansion state and a nullable numeric entry value as bindable properties. Changing IsExpanded
 * restyles the header through a property-changed callback. The constructor appends the current
 * length unit to the entry placeholder and subscribes to "SwitchUnit" messages that replace that
 * trailing unit word. Clearing the entry hides the tick mark and resets EntryText to null.
 */
using BathCheck.Forms.Resources;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Extensions;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Controls
{
    public partial class WizardExpander : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(WizardExpander), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Two-way binding lets the expansion state flow back to the bound source. The callback
        /// reads IsExpanded from the instance rather than newValue, because the new value is
        /// already stored when the callback runs.
        /// </summary>
        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(WizardExpander), false, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                try
                {
                    WizardExpander wizardExpander = (WizardExpander)bindable;

                    if (wizardExpander.IsExpanded)
                    {
                        // When expanded, only the top corners are rounded and the bottom padding
                        // is zero, so the header meets the content below it.
                        CornerRadiusEffect.SetCornerRadius(wizardExpander.headerFrame, new CornerRadius(5, 5, 0, 0));
                        wizardExpander.headerFrame.Padding = new Thickness(10, 20, 10, 0);
                        wizardExpander.mainIcon.Source = "minus";
                        wizardExpander.headerFrame.BackgroundColor = AppColors.PrimaryWhite;
                        wizardExpander.headerText.TextColor = AppColors.PrimaryBlack;
                    }
                    else
                    {
                        // When collapsed, all four corners are rounded and the vertical padding is
                        // even, so the header stands alone.
                        CornerRadiusEffect.SetCornerRadius(wizardExpander.headerFrame, new CornerRadius(5));
                        wizardExpander.headerFrame.Padding = new Thickness(10, 20);
                        wizardExpander.mainIcon.Source = "plus";
                        wizardExpander.headerFrame.BackgroundColor = AppColors.SecondaryGray;
                        wizardExpander.headerText.TextColor = AppColors.PrimaryWhite;
                    }
                }
                catch (System.Exception exc)
                {
                    exc.Log();
                }
            });

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(WizardExpander), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(WizardExpander), string.Empty, BindingMode.OneWay);
        /// <summary>
        /// The default is null, which is also the value TextChanged restores when the text is
        /// cleared.
        /// </summary>
        public static readonly BindableProperty EntryTextProperty = BindableProperty.Create(nameof(EntryText), typeof(double?), typeof(WizardExpander), default(double?), BindingMode.OneWay);

        public WizardExpander()
        {
            InitializeComponent();

            // The unit is chosen from the stored imperial setting. The += appends it to whatever
            // placeholder text the XAML already set.
            string placeholder = App.AppSettings.IsImperial ? AppText.Inches.ToLower() : AppText.MillimetresUnit;
            entry.PlaceholderText += placeholder;

            MessagingCenter.Subscribe<object, string>(
                this, "SwitchUnit", (sender, unit) =>
                {
                    try
                    {
                        if (!entry.PlaceholderText.IsNullOrEmpty())
                        {
                            // This keeps the text before the last space and swaps in the new unit,
                            // so "Depth mm" with unit "in" becomes "Depth in". If there is no
                            // space, Substring receives -1 and throws, and the catch block logs
                            // it.
                            string topLabelText = entry.PlaceholderText.Substring(0, entry.PlaceholderText.LastIndexOf(' ')).TrimEnd();
                            entry.PlaceholderText = $"{topLabelText} {unit}";
                        }
                    }
                    catch (System.Exception exc)
                    {
                        exc.Log();
                    }
                });
        }

        ~WizardExpander()
        {
            // This removes the "SwitchUnit" handler that was registered in the constructor, for
            // this instance only.
            MessagingCenter.Unsubscribe<object, string>(this, "SwitchUnit");
        }

        /// <summary>
        /// The attribute generates a TextChangedCommand property that wraps this method.
        /// </summary>
        [RelayCommand]
        void TextChanged(TextChangedEventArgs e)
        {
            try
            {
                tick.IsVisible = !e.NewTextValue.IsNullOrEmpty();
                // Only empty text resets EntryText. Non-empty text leaves the value to the
                // binding.
                if (e.NewTextValue.IsNullOrEmpty())
                {
                    EntryText = null;
                }
            }
            catch (System.Exception exc)
            {
                exc.Log();
            }
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public double? EntryText
        {
            get => (double?)GetValue(EntryTextProperty);
            set => SetValue(EntryTextProperty, value);
        }
    }
}
