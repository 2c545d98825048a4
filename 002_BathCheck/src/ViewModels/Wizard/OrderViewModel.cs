/*
 * Drives the accessory-choosing step of an order wizard. Init receives a JSON product list whose
 * first entry is the chair. It uses that entry's code to pick the accessory catalogue,
 * instructions and image, then prunes the catalogue using saved settings and the required items.
 * While the page is open the chair is held apart in _chair, and Next puts it back at the front
 * before sending required plus selected products as JSON to the review page. ReverseInit runs when
 * data comes back from that page: it restores the selection and removes the chair again, because
 * Next left it in RequiredAccessories.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using BathCheck.Models;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard
{
    [AnalyticsViewName("Wizard_Choose_Accessories")]
    public partial class OrderViewModel : BaseViewModel
    {
        /// <summary>
        /// Chair product taken from the head of the incoming list. It is kept out of
        /// RequiredAccessories so listing and counting cover accessories only, and Next reinserts
        /// it at index 0.
        /// </summary>
        Product _chair;

        [ObservableProperty] List<Product> accessories;

        [ObservableProperty] List<Product> requiredAccessories;

        /// <summary>
        /// Accessories the user adds. Each code appears once here, and AddAccessory records repeats
        /// in Quantity.
        /// </summary>
        [ObservableProperty] List<Product> selectedAccessories = new List<Product>();

        [ObservableProperty] string image;

        [ObservableProperty] string modelName;

        [ObservableProperty] string modelCode;

        /// <summary>
        /// View state, switched by ChangeState; it starts on the required list.
        /// </summary>
        [ObservableProperty] string state = "Required";

        /// <summary>
        /// Number of entries across the required and selected lists, not the sum of their
        /// quantities.
        /// </summary>
        [ObservableProperty] int accessoryCount;

        [ObservableProperty] List<string> furtherInstructions;

        [ObservableProperty] string webFurtherInstructions;

        public override void Init(object initData)
        {
            base.Init(initData);

            var json = (string)initData;
            RequiredAccessories = new List<Product>(JsonConvert.DeserializeObject<List<Product>>(json));
            if (RequiredAccessories.FirstOrDefault().Code == "SB1")
            {
                // Flattens the grouped catalogue and keeps the first product for each code. A code
                // listed in several groups therefore appears once, and later removals by code only
                // ever need to remove one item.
                Accessories = new List<Product>(BathCheck.Utilities.Accessories.SB1Accessories.SelectMany(x => x).DistinctBy(x => x.Code));
                Image = "sb1";
                ModelName = "Shower Buddy";
                ModelCode = "SB1";
                // Blank and repeated instructions are dropped for the in-app list, while the web
                // string is built from the unfiltered list.
                FurtherInstructions = SessionService.ShowerInstructions.Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
                WebFurtherInstructions = SessionService.ShowerInstructions.ToHtmlList();
            }
            else if (RequiredAccessories.FirstOrDefault().Code == "SB2")
            {
                Accessories = new List<Product>(BathCheck.Utilities.Accessories.SB2Accessories.SelectMany(x => x).DistinctBy(x => x.Code));
                Image = "sb2";
                ModelName = "Tub Buddy";
                ModelCode = "SB2";
                FurtherInstructions = SessionService.BathInstructions.Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
                WebFurtherInstructions = SessionService.BathInstructions.ToHtmlList();
            }
            else if (RequiredAccessories.FirstOrDefault().Code == "SB2T")
            {
                Accessories = new List<Product>(BathCheck.Utilities.Accessories.SB2TAccessories.SelectMany(x => x).DistinctBy(x => x.Code));
                Image = "sb2t";
                ModelName = "Tub Buddy Tilt";
                ModelCode = "SB2T";
                FurtherInstructions = SessionService.BathInstructions.Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
                WebFurtherInstructions = SessionService.BathInstructions.ToHtmlList();
            }

            // The chair is removed before filtering and counting, so AccessoryCount covers
            // accessories only; a list of chair plus three items gives 3.
            _chair = RequiredAccessories[0];
            RequiredAccessories.RemoveAt(0);
            RemoveOptionalAccessories();
            AccessoryCount = RequiredAccessories.Count();
        }

        public override void ReverseInit(object returnedData)
        {
            base.ReverseInit(returnedData);

            var json = (string)returnedData;
            // Returned data replaces the whole selection rather than merging with it.
            SelectedAccessories = new List<Product>(JsonConvert.DeserializeObject<List<Product>>(json));
            // Next inserted the chair back at index 0 before navigating, so it is taken off again
            // here to keep the list accessory-only.
            _chair = RequiredAccessories[0];
            RequiredAccessories.RemoveAt(0);

            AccessoryCount = RequiredAccessories.Count() + SelectedAccessories.Count();
        }

        /// <summary>
        /// Prunes Accessories in place using the designated lists, saved settings and codes already
        /// in RequiredAccessories. It relies on Init having set Accessories and ModelCode first.
        /// </summary>
        void RemoveOptionalAccessories()
        {
            //remove all accessories that do not show on designated list
            foreach (var accCode in BathCheck.Utilities.Accessories.AccessoriesToNotShow)
            {
                if (Accessories.Any(x => x.Code == accCode))
                {
                    var item = Accessories.FirstOrDefault(x => x.Code == accCode);
                    Accessories.Remove(item);
                }
            }

            //remove all accessories that do not show if door width < 560mm
            if (ModelCode == "SB1" && SettingsService.ShowerDoorWidth < 560 ||
                (ModelCode == "SB1" && SettingsService.ShowerBathRoomEntranceWidth < 560) ||
                (ModelCode != "SB1" && SettingsService.BathBathRoomEntranceWidth < 560))
            {
                // Here && binds tighter than ||, so the first test is the SB1 door width, and any
                // one of the three widths under 560 removes this list. For example, a non-SB1
                // model with a bath room entrance width of 500 loses these items even if the
                // shower widths are large.
                foreach (var accCode in BathCheck.Utilities.Accessories.AccessoriesToNotShowIfDoorIsNarrow)
                {
                    if (Accessories.Any(x => x.Code == accCode))
                    {
                        var item = Accessories.FirstOrDefault(x => x.Code == accCode);
                        Accessories.Remove(item);
                    }
                }
            }

            if (RequiredAccessories.FirstOrDefault(x => x.Code == "Part #49") != null)
            {
                // List.Remove returns false without throwing when given null, so this step does
                // nothing if the catalogue lacks the code.
                var item = Accessories.FirstOrDefault(x => x.Code == "Part #49");
                Accessories.Remove(item);
            }

            //filter if dimensions are entered
            if (RequiredAccessories.FirstOrDefault(x => x.Code == "P1") != null || RequiredAccessories.FirstOrDefault(x => x.Code == "P2") != null)
            {
                // Runs when either P1 or P2 is already required.
                foreach (var accCode in BathCheck.Utilities.Accessories.AccessoriesToNotShowFromUserMeasurements)
                {
                    if (Accessories.Any(x => x.Code == accCode))
                    {
                        var item = Accessories.FirstOrDefault(x => x.Code == accCode);
                        Accessories.Remove(item);
                    }
                }
            }


            // The petite list is removed at a hip width of 420 or more; below 420 it stays on
            // offer.
            if (SettingsService.HipWidth >= 420)
            {
                foreach (var accCode in BathCheck.Utilities.Accessories.PetiteAccessories)
                {
                    if (Accessories.Any(x => x.Code == accCode))
                    {
                        var item = Accessories.FirstOrDefault(x => x.Code == accCode);
                        Accessories.Remove(item);
                    }
                }
            }

            // Each code already required is withdrawn from the catalogue, so the same product is
            // not offered both as required and optional.
            if (RequiredAccessories.FirstOrDefault(x => x.Code == "LAT") != null)
            {
                var item = Accessories.FirstOrDefault(x => x.Code == "LAT");
                Accessories.Remove(item);
            }

            if (RequiredAccessories.FirstOrDefault(x => x.Code == "LAT-BELT") != null)
            {
                var item = Accessories.FirstOrDefault(x => x.Code == "LAT-BELT");
                Accessories.Remove(item);
            }

            if (RequiredAccessories.FirstOrDefault(x => x.Code == "TBR") != null)
            {
                var item = Accessories.FirstOrDefault(x => x.Code == "TBR");
                Accessories.Remove(item);
            }

            if (RequiredAccessories.FirstOrDefault(x => x.Code == "PBF") != null)
            {
                var item = Accessories.FirstOrDefault(x => x.Code == "PBF");
                Accessories.Remove(item);
            }

            if (RequiredAccessories.FirstOrDefault(x => x.Code == "SCSF1-3 XL") != null)
            {
                var item = Accessories.FirstOrDefault(x => x.Code == "SCSF1-3 XL");
                Accessories.Remove(item);
            }



        }

        [RelayCommand]
        public async Task Next()
        {
            // For SB1, a merge happens when both flags for a rail size are set and the required
            // list holds a repeated code. The first required entry with that code is removed and
            // the next one's Quantity rises by one, so two SBR150 entries of quantity 1 become one
            // entry of quantity 2. The repeat check counts every code in the list, not only the
            // rail code.
            if (ModelCode == "SB1")
            {
                if (SettingsService.Sb1HasSBR150x2 && SettingsService.Sb1HasSBR150)
                {
                    if (RequiredAccessories.Count != RequiredAccessories.DistinctBy(x => x.Code).Count())
                    {
                        RequiredAccessories.Remove(RequiredAccessories.FirstOrDefault(x => x.Code == "SBR150" && x.IsRequired));
                        RequiredAccessories.FirstOrDefault(x => x.Code == "SBR150" && x.IsRequired).Quantity += 1;
                    }
                }

                if (SettingsService.Sb1HasSBR200x2 && SettingsService.Sb1HasSBR200)
                {
                    if (RequiredAccessories.Count != RequiredAccessories.DistinctBy(x => x.Code).Count())
                    {
                        RequiredAccessories.Remove(RequiredAccessories.FirstOrDefault(x => x.Code == "SBR200" && x.IsRequired));
                        RequiredAccessories.FirstOrDefault(x => x.Code == "SBR200" && x.IsRequired).Quantity += 1;
                    }
                }
            }

            SessionService.Name = "";
            // The chair goes back at index 0, so the review page receives the chair first, then
            // required, then selected products. ReverseInit depends on this position.
            RequiredAccessories.Insert(0, _chair);

            await NavigationService.NavigateToPageAsync("wizard/review", JsonConvert.SerializeObject(RequiredAccessories.Concat(SelectedAccessories)));

        }

        [RelayCommand]
        public void ChangeState(string state)
        {
            State = state;
            // Other listeners receive the new state through the ChangeOrderState message.
            MessagingService.Send(this, "ChangeOrderState", state);
        }

        [RelayCommand]
        public void AddAccessory(Product accessory)
        {
            try
            {
                // A repeated add raises Quantity on the stored instance rather than the passed
                // one, so the list keeps one entry per code. Adding the same item twice gives one
                // entry with Quantity 2, and AccessoryCount rises only on the first add.
                if (SelectedAccessories.Any(x => x.Code == accessory.Code))
                {
                    accessory = SelectedAccessories.FirstOrDefault(x => x.Code == accessory.Code);
                    accessory.Quantity += 1;
                }
                else
                {
                    accessory.Quantity = 1;
                    SelectedAccessories.Add(accessory);
                }
                AccessoryCount = RequiredAccessories.Count() + SelectedAccessories.Count();
                // The snackbar message carries the stored entry, so its Quantity shows the running
                // total.
                MessagingService.Send(this, "Snackbar", JsonConvert.SerializeObject(accessory));
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, leaving the selection as it stood at the
                // failing step.
                BathCheckLogging.Log(ex);
            }
        }

        public async Task WebBack()
        {
            // Returns to the measurements step without passing any data.
            await NavigationService.NavigateToPageAsync("wizard/user-measurements");
        }
    }
}
