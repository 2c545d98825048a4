/*
 * A reusable Xamarin.Forms view that exposes a text color and a list of Product items as bindable
 * properties, so XAML can set or bind them; both CLR properties just read and write the bindable
 * property store.
 */
using BathCheck.Models;
using System.Collections.Generic;
using Xamarin.Forms;
using BathCheck.Forms.Resources;

namespace BathCheck.Forms.Controls
{
    public partial class AccessoriesList : ContentView
    {
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AccessoriesList), AppColors.PrimaryWhite);
        /// <summary>
        /// No default value is given, so AccessoryList stays null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty AccessoryListProperty = BindableProperty.Create(nameof(AccessoryList), typeof(List<Product>), typeof(AccessoriesList));

        public AccessoriesList()
        {
            // Loads the view's XAML markup.
            InitializeComponent();
        }

        public Color TextColor
        {
            get
            {
                return (Color)GetValue(TextColorProperty);
            }
            set
            {
                SetValue(TextColorProperty, value);
            }
        }
        
        public List<Product> AccessoryList
        {
            get
            {
                return (List<Product>)GetValue(AccessoryListProperty);
            }
            set
            {
                SetValue(AccessoryListProperty, value);
            }
        }
    }
}
