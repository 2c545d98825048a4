/*
 * Xamarin.Forms view exposing a text colour and a list of ProductGroup items as bindable
 * properties, so callers can set or data-bind them from code or markup. Each getter and setter
 * reads or writes the property store through GetValue and SetValue.
 */
using BathCheck.Forms.Resources;
using BathCheck.Models;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BathCheck.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccessoriesListWithGroups : ContentView
    {
        /// <summary>
        /// Until a value is set, TextColor reads as AppColors.PrimaryWhite.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
       BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AccessoriesList), AppColors.PrimaryWhite);

        /// <summary>
        /// Defaults to null, so AccessoryList reads as null until assigned.
        /// </summary>
        public static readonly BindableProperty AccessoryListProperty =
            BindableProperty.Create(nameof(AccessoryList), typeof(List<ProductGroup>), typeof(AccessoriesList), null);

        public AccessoriesListWithGroups()
        {
            // Loads the compiled XAML layout for this view.
            InitializeComponent();
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public List<ProductGroup> AccessoryList
        {
            get { return (List<ProductGroup>)GetValue(AccessoryListProperty); }
            // Stores the list reference, replacing any earlier one.
            set { SetValue(AccessoryListProperty, value); }
        }
    }
}
