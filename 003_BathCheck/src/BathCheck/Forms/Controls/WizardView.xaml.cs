using System;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BathCheck.Forms.Controls
{
    /// <summary>
    /// WizardView Xaml.
    /// </summary>
    public partial class WizardView : Grid
    {
        /// <summary>
        /// Plain field rather than a bindable property. Bindings to HasTwoFields refresh only
        /// through the OnPropertyChanged call in its setter.
        /// </summary>
        bool hasTwoFields;

        /// <summary>
        /// Each view's own, so the metric branch of ValueChanged shows the number from the last
        /// bare ErrorValue seen by this instance.
        /// </summary>
        private double _originalValue;

        /// <summary>
        ///  Initializes a new instance of the <see cref="WizardView"/> class.
        /// </summary>
        public WizardView()
        {
            this.InitializeComponent();

            // Rewrites both placeholders whenever a "SwitchUnit" message arrives, by replacing the
            // text after the last space with the new unit. For example, "Length x" with unit "y"
            // becomes "Length y".
            MessagingCenter.Subscribe<object, string>(this, "SwitchUnit", (sender, unit) =>
            {
                try
                {
                    if (!Entry1Placeholder.IsNullOrEmpty())
                    {
                        // A placeholder with no space makes LastIndexOf return -1, so Substring
                        // throws. The catch then logs the error, and Entry2Placeholder is not
                        // updated in that call.
                        var temp = (Entry1Placeholder.Substring(0, Entry1Placeholder.LastIndexOf(' ')).TrimEnd());
                        Entry1Placeholder = $"{ temp } { unit }";
                    }

                    if (!Entry2Placeholder.IsNullOrEmpty())
                    {
                        var temp = (Entry2Placeholder.Substring(0, Entry2Placeholder.LastIndexOf(' ')).TrimEnd());
                        Entry2Placeholder = $"{ temp } { unit }";
                    }
                }
                catch (Exception exc)
                {
                    BathCheckLogging.Log(exc);
                }
            });
        }

        /// <summary>
        /// Runs only when the view is garbage-collected, so the SwitchUnit subscription stays
        /// active until then.
        /// </summary>
        ~WizardView()
        {
            MessagingCenter.Unsubscribe<object, string>(this, "SwitchUnit");
        }

        /// <summary>
        /// The source generator turns this into Entry1TextChangedCommand, which the first
        /// WizardEntry binds as its TextChangedCommand.
        /// </summary>
        [RelayCommand]
        void Entry1TextChanged(TextChangedEventArgs e)
        {
            // A null event argument throws here and is only logged, leaving Entry1Value unchanged.
            try
            {
                // Clear entry's old value when it's empty
                if (e.NewTextValue.IsNullOrEmpty())
                    Entry1Value = null;
            }
            catch (Exception exc)
            {
                BathCheckLogging.Log(exc);
            }
        }

        /// <summary>
        /// Generates Entry2TextChangedCommand for the second WizardEntry, which is shown only when
        /// HasTwoFields is true.
        /// </summary>
        [RelayCommand]
        void Entry2TextChanged(TextChangedEventArgs e)
        {
            try
            {
                // Clear entry's old value when it's empty
                if (e.NewTextValue.IsNullOrEmpty())
                    Entry2Value = null;
            }
            catch (Exception exc)
            {
                BathCheckLogging.Log(exc);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the instance has the second field.
        /// </summary>
        public bool HasTwoFields
        {
            get
            {
                return hasTwoFields;
            }

            set
            {
                hasTwoFields = value;
                // Raises the change for "HasTwoFields". This refreshes the second entry's
                // visibility and the converter that shifts the checkbox row up by 5 when two
                // fields are shown.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the value dictating the title.
        /// </summary>
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }

            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value dictating the heading.
        /// </summary>
        public string Heading
        {
            get
            {
                return (string)GetValue(HeadingProperty);
            }

            set
            {
                SetValue(HeadingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value dictating the mainImage.
        /// </summary>
        public string MainImage
        {
            get
            {
                return (string)GetValue(MainImageProperty);
            }

            set
            {
                SetValue(MainImageProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value dictating the placeholder in the entry 1.
        /// </summary>
        public string Entry1Placeholder
        {
            get
            {
                return (string)GetValue(Entry1PlaceholderProperty);
            }

            set
            {
                SetValue(Entry1PlaceholderProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the entry value 1.
        /// </summary>
        public double? Entry1Value
        {
            get
            {
                return (double?)GetValue(Entry1ValueProperty);
            }

            set
            {
                SetValue(Entry1ValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value dictating the placeholder in the entry 2.
        /// </summary>
        public string Entry2Placeholder
        {
            get
            {
                return (string)GetValue(Entry2PlaceholderProperty);
            }

            set
            {
                SetValue(Entry2PlaceholderProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the entry value.
        /// </summary>
        public double? Entry2Value
        {
            get
            {
                return (double?)GetValue(Entry2ValueProperty);
            }

            set
            {
                SetValue(Entry2ValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the type of error that will be returned.
        /// </summary>
        public string ErrorType
        {
            get
            {
                return (string)GetValue(ErrorTypeProperty);
            }
            set
            {
                SetValue(ErrorTypeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value containing the CTA.
        /// </summary>
        public string ErrorValue
        {
            get
            {
                return (string)GetValue(ErrorValueProperty);
            }

            set
            {
                SetValue(ErrorValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value dictating the error message.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return (string)GetValue(ErrorMessageProperty);
            }

            set
            {
                SetValue(ErrorMessageProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value dictating the error text.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return (string)GetValue(ErrorTextProperty);
            }

            set
            {
                SetValue(ErrorTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the object is 'Not applicable'.
        /// </summary>
        public bool IsNotApplicable
        {
            get
            {
                return (bool)GetValue(IsNotApplicableProperty);
            }

            set
            {
                SetValue(IsNotApplicableProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the object is 'Is checked'.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return (bool)GetValue(IsCheckedProperty);
            }

            set
            {
                SetValue(IsCheckedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value dicating the checkbox is available.
        /// </summary>
        public bool HasCheckbox
        {
            get
            {
                return (bool)GetValue(HasCheckboxProperty);
            }

            set
            {
                SetValue(HasCheckboxProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value dicating if the 'More' poppup is enabled.
        /// </summary>
        public bool HasMore
        {
            get
            {
                return (bool)GetValue(HasMoreProperty);
            }

            set
            {
                SetValue(HasMoreProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value dicating the reset popup appears.
        /// </summary>
        public bool HasReset
        {
            get
            {
                return (bool)GetValue(HasResetProperty);
            }

            set
            {
                SetValue(HasResetProperty, value);
            }
        }

        /// <summary>
        /// The title property.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: "Title",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The heading property.
        /// </summary>
        public static readonly BindableProperty HeadingProperty = BindableProperty.Create(
            propertyName: "Heading",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The mainImage property.
        /// </summary>
        public static readonly BindableProperty MainImageProperty = BindableProperty.Create(
            propertyName: "MainImage",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay);


        /// <summary>
        /// The placeholder for entry 1 property.
        /// </summary>
        public static readonly BindableProperty Entry1PlaceholderProperty = BindableProperty.Create(
            propertyName: "Entry1Placeholder",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: ValueChanged);

        /// <summary>
        /// The entry 1 value property.
        /// </summary>
        public static readonly BindableProperty Entry1ValueProperty = BindableProperty.Create(
            propertyName: "Entry1Value",
            returnType: typeof(double?),
            declaringType: typeof(WizardView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The placeholder for entry 2 property.
        /// </summary>
        public static readonly BindableProperty Entry2PlaceholderProperty = BindableProperty.Create(
            propertyName: "Entry2Placeholder",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The entry 2 value property.
        /// </summary>
        public static readonly BindableProperty Entry2ValueProperty = BindableProperty.Create(
            propertyName: "Entry2Value",
            returnType: typeof(double?),
            declaringType: typeof(WizardView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The declaration of the type of error that will be returned.
        /// </summary>
        public static readonly BindableProperty ErrorTypeProperty = BindableProperty.Create(
            propertyName: "ErrorType",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The declaration of the return value in the cta return dialogue.
        /// </summary>
        public static readonly BindableProperty ErrorValueProperty = BindableProperty.Create(
            propertyName: "ErrorValue",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The error message property.
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(
            propertyName: "ErrorMessage",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: "",
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The error text property.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(
            propertyName: "ErrorText",
            returnType: typeof(string),
            declaringType: typeof(WizardView),
            defaultValue: AppText.ShowerError,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The declaration of the 'Is not applicable'.
        /// </summary>
        public static readonly BindableProperty IsNotApplicableProperty = BindableProperty.Create(
            propertyName: "IsNotApplicable",
            returnType: typeof(bool),
            declaringType: typeof(WizardView),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The 'Is checked' property.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            propertyName: "IsChecked",
            returnType: typeof(bool),
            declaringType: typeof(WizardView),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The 'Has checkbox' property.
        /// </summary>
        public static readonly BindableProperty HasCheckboxProperty = BindableProperty.Create(
            propertyName: "HasCheckbox",
            returnType: typeof(bool),
            declaringType: typeof(WizardView),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The 'Has more' property.
        /// </summary>
        public static readonly BindableProperty HasMoreProperty = BindableProperty.Create(
            propertyName: "HasMore",
            returnType: typeof(bool),
            declaringType: typeof(WizardView),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The 'Has reset' property.
        /// </summary>
        public static readonly BindableProperty HasResetProperty = BindableProperty.Create(
            propertyName: "HasReset",
            returnType: typeof(bool),
            declaringType: typeof(WizardView),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Runs only when Entry1Placeholder changes, since no other property registers it. It
        /// rewrites ErrorValue only on single-field steps (Entry2Placeholder empty) with a
        /// non-empty ErrorValue, and only appends a unit to the number it finds there. A parse
        /// failure throws FormatException, which is logged, and ErrorValue keeps whatever was
        /// already assigned.
        /// </summary>
        static void ValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            try
            {
                WizardView view = (WizardView)bindable;
                // Entry2Placeholder being empty marks a single-field step. Two-field steps leave
                // ErrorValue untouched.
                if (!view.ErrorValue.IsNullOrEmpty() && view.Entry2Placeholder.IsNullOrEmpty())
                {
                    // Unit detection is a substring match. A value that already carries a unit
                    // loses its last space-separated word. A bare number is instead stored in
                    // _originalValue before any unit is added, so the metric branch below can
                    // recover it later.
                    if (view.ErrorValue.Contains($"{AppText.Inches.ToLower()}") || view.ErrorValue.Contains($"{AppText.MillimetresUnit}")) view.ErrorValue = view.ErrorValue.Substring(0, view.ErrorValue.LastIndexOf(' ')).TrimEnd(); else view._originalValue = double.Parse(view.ErrorValue);

                    string unit = App.AppSettings.IsImperial ? $"{ AppText.Inches.ToLower() }" : $"{ AppText.MillimetresUnit }";
                    // Parsed with the current culture, after any unit has been stripped above.
                    double result = double.Parse(view.ErrorValue);

                    // Imperial shows the parsed number through ToInches(); metric always shows
                    // _originalValue rather than the parsed number. For example, a bare "1500" in
                    // metric becomes "1500 " followed by the MillimetresUnit text, with
                    // _originalValue left at 1500.
                    view.ErrorValue = $"{ (App.AppSettings.IsImperial ? result.ToInches() : view._originalValue).ToString() } { unit }";

                }
            }
            catch (Exception exc)
            {
                BathCheckLogging.Log(exc);
            }
        }

        /// <summary>
        /// HasTwoFields is computed before the units are appended, so both placeholders must
        /// already be set when the binding context arrives. The unit text is read from
        /// App.AppSettings.IsImperial at this moment.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            HasTwoFields = !Entry1Placeholder.IsNullOrEmpty() && !Entry2Placeholder.IsNullOrEmpty();
            // Same unit choice as in ValueChanged: the lower-cased Inches text when imperial,
            // otherwise the MillimetresUnit text.
            string unit = App.AppSettings.IsImperial ? $"{ AppText.Inches.ToLower() }" : $"{ AppText.MillimetresUnit }";

            if (!Entry1Placeholder.IsNullOrEmpty())
            {
                // The unit is appended with no separator, so the placeholder must already end in a
                // space. Otherwise the SwitchUnit handler would cut the wrong word. This
                // assignment also fires ValueChanged, which formats ErrorValue if it is set.
                Entry1Placeholder += $"{unit}";
            }

            if (!Entry2Placeholder.IsNullOrEmpty())
            {
                Entry2Placeholder += $"{unit}";
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // The image is sized from the allocated width, so it rescales on every layout pass.
            if (DeviceInfo.Idiom == DeviceIdiom.Phone)
            {
                mainImage.WidthRequest = width;
                // Phones fill the width at a 1.56:1 ratio, so a width of 390 gives 390 × 250.
                mainImage.HeightRequest = width / 1.56;
            }
            else
            {
                // Other idioms use a narrower image with a 1.35:2 relation, so a width of 810
                // gives 600 × 405.
                mainImage.WidthRequest = width / 1.35;
                mainImage.HeightRequest = width / 2;
            }
        }
    }
}
