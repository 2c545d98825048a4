using CommunityToolkit.Mvvm.ComponentModel;
using Newtonsoft.Json;
using System.Windows.Input;

namespace BathCheck.Models
{
    public partial class Product : ObservableObject
    {
        /// <summary>
        /// The name of the Product
        /// </summary>
        [ObservableProperty]
        private string name;

        /// <summary>
        /// A code reference that is attached to the product.
        /// </summary>
        [ObservableProperty]
        private string code;

        /// <summary>
        /// Extra Information that is attached to the Product.
        /// </summary>
        [ObservableProperty]
        private string extraInfo;

        /// <summary>
        /// Path of the image for the product to display
        /// </summary>
        [ObservableProperty]
        private string image;

        /// <summary>
        /// Property to track the quantity of the product. Default 1.
        /// </summary>
        [ObservableProperty]
        private int quantity = 1;

        /// <summary>
        /// Property that tells the system whether this product is required.
        /// </summary>
        [ObservableProperty]
        private bool isRequired;

        /// <summary>
        /// Tap command that will be execeuted when a product is clicked on the product listing
        /// </summary>
        [ObservableProperty]
        [JsonIgnore]
        private ICommand tapCommand;
    }

}
