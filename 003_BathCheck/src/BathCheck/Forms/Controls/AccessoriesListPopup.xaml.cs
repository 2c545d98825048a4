/*
 * A Xamarin.Forms view whose layout comes from its paired XAML, exposing a bindable list of
 * products for that layout to display.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BathCheck.Models;

namespace BathCheck.Forms.Controls
{
    public partial class AccessoriesListPopup : ContentView
    {
        /// <summary>
        /// Defaults to null and binds one-way, so the view only reads the list; only assigning a
        /// new list notifies bindings, while adding items to the same list does not.
        /// </summary>
        public static readonly BindableProperty AccessoryListProperty =
                BindableProperty.Create(nameof(AccessoryList), typeof(List<Product>), typeof(AccessoriesListPopup), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

        public List<Product> AccessoryList
        {
            get => (List<Product>)GetValue(AccessoryListProperty);
            set => SetValue(AccessoryListProperty, value);
        }

        public AccessoriesListPopup()
        {
            // Builds the XAML layout.
            InitializeComponent();
        }
    }
}
