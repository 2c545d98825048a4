using BathCheck.ViewModels.Products;
using Xamarin.Forms;
using Newtonsoft.Json;
using BathCheck.Models;
using BathCheck.Resources;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.Effects;

namespace BathCheck.Forms.Pages
{
    public partial class ProductDetailsPage : BasePage<ProductDetailsViewModel>
    {
        
    }
}
