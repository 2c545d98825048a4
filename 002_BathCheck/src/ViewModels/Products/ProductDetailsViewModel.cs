/*
 * Backs a product detail screen. Init takes a space-separated product heading and splits it into a
 * display name and a code. It normalises the code and uses it to fill the image carousel and,
 * through GetProductInfo, the accessories, dimension text and image, description and video list.
 * The normalised Code is the key that every later step reads, so Init must run before any command.
 * SwitchUnit flips IsImperial and reruns GetProductInfo to rebuild the unit-dependent values,
 * while ChangeState, DimensionTapped and VideoTapped pass taps on to the messaging, navigation and
 * link-opening services.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BathCheck.Services;
using SolvaNex.Toolkit.Core.Attributes;
using BathCheck.Models;
using System;

namespace BathCheck.ViewModels.Products
{
    
    [AnalyticsViewName("Product_Details")]
    public partial class ProductDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Image resource names for the carousel; starts empty and is appended to in place by
        /// CreateImageCarousels during Init.
        /// </summary>
        [ObservableProperty]
        private List<string> images = [];
        [ObservableProperty]
        private List<Video> videos = [];
        [ObservableProperty]
        private string dimensionInfo;
        [ObservableProperty]
        private string dimensionImage;
        /// <summary>
        /// Toggled by SwitchUnit; the attribute also raises change notification for Measurement,
        /// which is computed from this flag.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(Measurement))]
        private bool isImperial;
        /// <summary>
        /// Set only by GetProductInfo to a new copy of one of the static accessory lists; stays
        /// null if the code matches no case.
        /// </summary>
        [ObservableProperty]
        private List<ProductGroup> accessories;
        [ObservableProperty]
        private string name;
        [ObservableProperty]
        public string code;
        [ObservableProperty]
        private string titleCode;
        /// <summary>
        /// Name of the current section, starting at "About" and replaced by ChangeState.
        /// </summary>
        [ObservableProperty]
        private string state = "About";
        [ObservableProperty]
        private string description;
        [ObservableProperty]
        private bool isPetite;

        /// <summary>
        /// Recomputed on every read; the view learns of changes through the notification raised
        /// when IsImperial changes.
        /// </summary>
        public string Measurement => IsImperial ? AppText.Millimetres : AppText.Inches;

        /// <summary>
        /// Expects initData to be a string: any other type throws at the cast, and null throws at
        /// Split inside CreateHeading.
        /// </summary>
        public override void Init(object initData)
        {
            CreateHeading((string)initData);

            // Keeps the code as typed, for display and the analytics name, before it is normalised
            // below.
            TitleCode = Code;

            // Lower-cases the code and strips hyphens so it matches the switch labels and
            // resource-name prefixes, e.g. "SB6C-22" becomes "sb6c22".
            Code = Code.ToLower().Replace("-", "");

            // IsPetite has to be set before CreateImageCarousels runs, because that method checks
            // it first.
            if (Code == "p2" || Code == "p1")
            {
                IsPetite = true;
            }

            CreateImageCarousels(Code);

            // IsImperial is still false at this point, so the first fill uses the metric dimension
            // text and image.
            GetProductInfo(Code);
            // Uses TitleCode so the analytics name shows the code as typed, not the normalised
            // form.
            AnalyticsViewName = "Product Details of " + TitleCode;

            base.Init(initData);
        }

        /// <summary>
        /// Treats the last space-separated word as the code and everything before it as the name,
        /// e.g. "Alpha Beta X-1" gives Name "Alpha Beta" and Code "X-1". A single word gives an
        /// empty Name, and a trailing space leaves Code empty.
        /// </summary>
        private void CreateHeading(string product)
        {
            var productArray = product.Split(' ');
            var nameArray = productArray.Take(productArray.Length - 1);
            Name = string.Join(" ", nameArray);
            Code = productArray.LastOrDefault();
        }

        /// <summary>
        /// The order of the Add calls sets the carousel order. The branches test the normalised
        /// Code property, while the names are built from the parameter, which Init passes with the
        /// same value.
        /// </summary>
        private void CreateImageCarousels(string code)
        {
            if (IsPetite)
            {
                Images.Add($"{code}one");
                Images.Add($"{code}two");
                // These last two names have no code prefix, so p1 and p2 end with the same two
                // backrest pictures.
                Images.Add($"petitebackrestheight");
                Images.Add($"petitebackrestincline");
            }
            else if (Code == "sb2t")
            {
                Images.Add($"{code}three");
                Images.Add($"{code}two");
                Images.Add($"{code}four");
                Images.Add($"{code}one");
            }
            else
                if (Code == "sb6c22")
            {
                Images.Add($"{code}one");
                Images.Add($"{code}two");
                Images.Add($"{code}three");
                Images.Add($"{code}four");
            }
            else
            {
                // Default order for every other code, e.g. "sb1" gives sb1two, sb1three, sb1four,
                // sb1one.
                Images.Add($"{code}two");
                Images.Add($"{code}three");
                Images.Add($"{code}four");
                Images.Add($"{code}one");
            }
        }

        /// <summary>
        /// The generated command passes its parameter in as the new state, and the message carries
        /// the same string under the "ChangeState" key for any subscriber.
        /// </summary>
        [RelayCommand]
        public void ChangeState(string state)
        {
            State = state;
            MessagingService.Send(this, "ChangeState", state);
        }

        /// <summary>
        /// Passes the tapped code to the "image-view" route as its "code" parameter.
        /// </summary>
        [RelayCommand]
        public async Task DimensionTapped(string code)
        {
            await NavigationService.NavigateToPageAsync("image-view", "code", code, true);
        }

        /// <summary>
        /// Any exception from opening the link is caught here, so a failing link shows an alert and
        /// is logged instead of escaping the command.
        /// </summary>
        [RelayCommand]
        public async Task VideoTapped(string link)
        {
            try
            {
                await EssentialService.OpenLinkAsync(link);
            }
            catch (Exception e)
            {
                 await EssentialService.DisplayAlert(AppText.Error, "Video is not supported on your device.", AppText.Ok);
                BathCheckLogging.Log(e);
            }
        }

        [RelayCommand]
        public void SwitchUnit()
        {
            IsImperial = !IsImperial;
            // Rebuilds all product info, not just the dimensions, so Accessories and Videos are
            // also replaced with new list instances on each toggle.
            GetProductInfo(Code);
        }

        /// <summary>
        /// Fills the product-specific properties from the normalised code. A code with no matching
        /// case leaves Accessories, DimensionInfo, Description and Videos as they were, though
        /// DimensionImage is still set from the code.
        /// </summary>
        private void GetProductInfo(string code)
        {
            // e.g. "sb1" gives "sb1dimensionstwo" when IsImperial is true and "sb1dimensionsone"
            // otherwise.
            DimensionImage = IsImperial ? $"{code}dimensionstwo" : $"{code}dimensionsone";

            switch (code)
            {
                case "sb1":
                    // Copying into a new list keeps changes to Accessories from reaching the
                    // shared static list, though the ProductGroup items themselves stay shared.
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB1Accessories);
                    DimensionInfo = IsImperial ? AppText.SB1DimensionsImperial : AppText.SB1Dimensions;
                    Description = AppText.SB1About;
                    // Each Video pairs a display name and a link with an image resource name.
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/945647178",
                            Image = "sb1videoone"
                        },
                        new()
                        {
                            Name = "Installation video",
                            Link =
                                "https://workdrive.zohopublic.com.au/external/fbeac5b231259f7ca425dba47064d043fbe23532be0dafe86ec302123bd4db3f",
                            Image = "sb1videotwo"
                        }
                    };
                    break;
                case "sb2":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB2Accessories);
                    DimensionInfo = IsImperial ? AppText.SB2DimensionsImperial : AppText.SB2Dimensions;
                    Description = AppText.SB2About;
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/950605343",
                            Image = "sb2videoone"
                        },
                        new()
                        {
                            Name = "Installation video",
                            Link =
                                "https://workdrive.zohopublic.com.au/external/48018c3fce054d867ee58971257e1831c70a3901441fefb11e130d84240ef55b",
                            Image = "sb2videotwo"
                        }
                    };
                    break;
                case "sb2t":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB2TAccessories);
                    DimensionInfo = IsImperial ? AppText.SB2TDimensionsImperial : AppText.SB2TDimensions;
                    Description = AppText.SB2TAbout;
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/950607622",
                            Image = "sb2tvideoone"
                        },
                        new()
                        {
                            Name = "Installation Video",
                            Link =
                                "https://workdrive.zohopublic.com.au/external/96cc7346b06387744e9c47b5c505fa59f518b964b38f0e893d293ef0bbf234d5",
                            Image = "sb2tvideotwo"
                        },
                    };
                    break;
                case "sb3t":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB3TAccessories);
                    DimensionInfo = IsImperial ? AppText.SB3TDimensionsImperial : AppText.SB3TDimensions;
                    Description = AppText.SB3TAbout;
                    // Some products list only one video.
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/950603879",
                            Image = "sb3tvideoone"
                        },
                    };
                    break;
                case "sb6c":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB6CAccessories);
                    DimensionInfo = IsImperial ? AppText.SB6cDimensionsImperial : AppText.SB6cDimensions;
                    Description = AppText.SB6cAbout;
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/950607255",
                            Image = "sb6cvideoone"
                        },
                        new()
                        {
                            Name = "Weight Bearing Arms",
                            Link =
                                "https://workdrive.zohopublic.com.au/external/8c81e6f036b7e553a194897c5fcd9636f8189f8d80678bfdc0a70ef0fa678b5a",
                            Image = "sb6cvideotwo"
                        }
                    };
                    break;
                case "sb6c22":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB6C22Accessories);
                    DimensionInfo = IsImperial ? AppText.SB6c22DimensionsImperial : AppText.SB6c22Dimensions;
                    Description = AppText.SB6c22About;
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/950608785",
                            Image = "sb6c22videoone"
                        },
                    };
                    break;
                case "sb6c26":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB6C26Accessories);
                    DimensionInfo = IsImperial ? AppText.SB6c26DimensionsImperial : AppText.SB6c26Dimensions;
                    Description = AppText.SB6c26About;
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/950608785",
                            Image = "sb6c26videoone"
                        },
                    };
                    break;
                case "sb6w":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB6WAccessories);
                    DimensionInfo = IsImperial ? AppText.SB6wDimensionsImperial : AppText.SB6wDimensions;
                    Description = AppText.SB6wAbout;
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/950605860",
                            Image = "sb6wvideoone"
                        },
                    };
                    break;
                case "sb7e":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.SB7EAccessories);
                    DimensionInfo = IsImperial ? AppText.SB7eDimensionsImperial : AppText.SB7eDimensions;
                    Description = AppText.SB7eAbout;
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "Overview",
                            Link = "https://vimeo.com/950606281",
                            Image = "sb7evideoone"
                        },

                        new()
                        {
                            Name = "How To Fold Down The SB7e Eco Traveller into travel bag",
                            Link = "https://vimeo.com/951375676",
                            Image = "sb7evideotwo"
                        }
                    };
                    break;
                case "p1":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.P1Accessories);
                    DimensionInfo = IsImperial ? AppText.P1DimensionsImperial : AppText.P1Dimensions;
                    Description = AppText.P1About;
                    // p1 and p2 build identical video entries, including the shared image name.
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "How to Fit Petite Buddy",
                            Link =
                                "https://workdrive.zohopublic.com.au/external/1e3f0686f364538e4ae4dc4b7c459f32e973d4671d2173c6b4ec9fc9852f27f4",
                            Image = "p1p2videoone"
                        }
                    };
                    break;
                case "p2":
                    Accessories = new List<ProductGroup>(Utilities.Accessories.P2Accessories);
                    DimensionInfo = IsImperial ? AppText.P2DimensionsImperial : AppText.P2Dimensions;
                    Description = AppText.P2About;
                    Videos = new List<Video>
                    {
                        new()
                        {
                            Name = "How to Fit Petite Buddy",
                            Link =
                                "https://workdrive.zohopublic.com.au/external/1e3f0686f364538e4ae4dc4b7c459f32e973d4671d2173c6b4ec9fc9852f27f4",
                            Image = "p1p2videoone"
                        }
                    };
                    break;
            }
        }
    }
}
