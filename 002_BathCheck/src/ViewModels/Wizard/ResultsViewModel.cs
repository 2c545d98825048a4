/*
 * Builds the results step of a measuring wizard from the answers held in SettingsService and
 * SessionService. GetAccessoriesAndAnswers picks one of two paths. On the shower-with-step path it
 * works with SB1 items. On every other path it works with SB2 and SB2T items. Each path fills in
 * the instruction list, the accessory lists and the rows of measurements shown. The same method
 * runs again whenever a "SwitchUnit" message arrives while the view is visible. Next puts the
 * chosen model at the head of its accessory list and passes the list on as JSON. Back and WebBack
 * remove the instructions that only this step added before they leave.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BathCheck.Models;
using BathCheck.Resources;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;
using Newtonsoft.Json;

namespace BathCheck.ViewModels.Wizard
{
    [AnalyticsViewName("Wizard_Results")]
    public partial class ResultsViewModel : BaseViewModel
    {
        #region Observable Properties

        /// <summary>
        /// Rows of label and value shown on screen. A copy of this list is also stored in
        /// SessionService.Measurements.
        /// </summary>
        [ObservableProperty] List<ReviewAnswer> answers;
        /// <summary>
        /// The toolkit generates the SB1Accessories, SB2TAccessories and SB2Accessories properties
        /// from these fields. Each list is rebuilt from the settings flags and then gets its base
        /// model inserted at index 0 by Next.
        /// </summary>
        [ObservableProperty] List<Product> sB1Accessories;
        [ObservableProperty] List<Product> sB2TAccessories;
        [ObservableProperty] List<Product> sB2Accessories;
        /// <summary>
        /// True only on the shower-with-step path. Next checks it first, so it overrides any model
        /// selection.
        /// </summary>
        [ObservableProperty] bool isSB1;
        /// <summary>
        /// Set when the height or the length flag rules out the tilt model. Next then goes straight
        /// to SB2 whatever the user selected.
        /// </summary>
        [ObservableProperty] bool sB2TNotValid;
        [ObservableProperty] bool isSB2Selected;
        [ObservableProperty] bool isSB2TSelected;
        /// <summary>
        /// At most one of these three panel flags is true after ShowAccessories runs.
        /// </summary>
        [ObservableProperty] bool isShowingSB1Accessories;
        [ObservableProperty] bool isShowingSB2Accessories;
        [ObservableProperty] bool isShowingSB2TAccessories;
        [ObservableProperty] string resultHeading;
        [ObservableProperty] string measurement;
        [ObservableProperty] bool isSB2TNotValidForToilet;
        /// <summary>
        /// FurtherInstructions holds the ToHtmlList rendering of the raw session list. Instructions
        /// holds the same items with empties and duplicates removed.
        /// </summary>
        [ObservableProperty] string furtherInstructions;
        [ObservableProperty] bool hasFurtherInstructions;
        [ObservableProperty] List<string> instructions;

        #endregion

        #region ViewModel Override

        /// <summary>
        /// Runs when initializing this view model.
        /// </summary>
        /// <param name="initData">Optional data object.</param>
        public override void Init(object initData)
        {
            base.Init(initData);

            // Fills every bound property before the view first shows, so the results do not depend
            // on a unit switch having happened.
            GetAccessoriesAndAnswers();
        }

        /// <summary>
        /// Runs when view appears on screen.
        /// </summary>
        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            // The subscription lives only while the view is on screen. A unit switch rebuilds
            // every answer string so the new Measurement suffix and the conversion take effect.
            MessagingService.Subscribe(this, "SwitchUnit", (sender, arg) => 
            {
                GetAccessoriesAndAnswers();
            });
        }

        /// <summary>
        /// Runs when view dissapears from screen.
        /// </summary>
        public override void ViewIsDisappearing()
        {
            base.ViewIsDisappearing();

            // Pairs with the Subscribe in ViewIsAppearing. Without it, a hidden page would keep
            // rebuilding its lists on every unit switch.
            MessagingService.Unsubscribe(this, "SwitchUnit");
        }

        #endregion

        private Product GetSB1Accessories(string code)
        {
            // The catalogue is a nested collection, so it is flattened before the search. The
            // first product whose Code matches wins, and a code not in the catalogue gives null.
            var accessory = Accessories.SB1Accessories.SelectMany(x => x).FirstOrDefault(x => x.Code == code);
            return accessory;
        }
        private Product GetSB2Accessories(string code)
        {
            var accessory = Accessories.SB2Accessories.SelectMany(x => x).FirstOrDefault(x => x.Code == code);
            return accessory;
        }
        private Product GetSB2TAccessories(string code)
        {
            var accessory = Accessories.SB2TAccessories.SelectMany(x => x).FirstOrDefault(x => x.Code == code);
            return accessory;
        }

        /// <summary>
        /// The toolkit generates NextCommand from this method. Branch order matters: SB1, then a
        /// forced SB2 when the tilt model is invalid, then the user's SB2 or SB2T choice, else an
        /// error.
        /// </summary>
        [RelayCommand]
        public async Task Next()
        {
            if (IsSB1)
            {
                // The code check on the first item stops the base seat from being inserted a
                // second time when Next runs again after the user comes back. Only on the first
                // run does every item get marked as required.
                if (SB1Accessories?.FirstOrDefault()?.Code != "SB1")
                {
                    SB1Accessories
                        .Insert(0, new Product
                        {
                            Name = "Transit Seat One",
                            Code = "SB1",
                            Image = "sb1two",
                            IsRequired = true
                        });

                    SB1Accessories.ForEach(x => x.IsRequired = true);
                }

                // The whole list, base seat included, is serialised as the navigation parameter
                // for the user-measurements page.
                await NavigationService.NavigateToPageAsync("wizard/user-measurements",
                    JsonConvert.SerializeObject(SB1Accessories), false);
            }
            else if (!IsSB1 && SB2TNotValid)
            {
                if (SB2Accessories?.FirstOrDefault()?.Code != "SB2")
                {
                    SB2Accessories
                        .Insert(0, new Product
                        {
                            Name = "Transit Seat Two",
                            Code = "SB2",
                            Image = "sb2two",
                            IsRequired = true
                        });

                    SB2Accessories.ForEach(x => x.IsRequired = true);
                }

                await NavigationService.NavigateToPageAsync("wizard/user-measurements",
                    JsonConvert.SerializeObject(SB2Accessories), false);
            }
            else if (IsSB2Selected)
            {
                if (SB2Accessories?.FirstOrDefault()?.Code != "SB2")
                {
                    SB2Accessories
                        .Insert(0, new Product
                        {
                            Name = "Transit Seat Two",
                            Code = "SB2",
                            Image = "sb2two",
                            IsRequired = true
                        });

                    SB2Accessories.ForEach(x => x.IsRequired = true);
                }

                await NavigationService.NavigateToPageAsync("wizard/user-measurements",
                    JsonConvert.SerializeObject(SB2Accessories), false);
            }
            else if (IsSB2TSelected)
            {
                // Same guard as the other branches, keyed on "SB2T". Inserting the SB2T seat marks
                // the whole tilt list as required.
                if (SB2TAccessories?.FirstOrDefault()?.Code != "SB2T")
                {
                    SB2TAccessories
                        .Insert(0, new Product
                        {
                            Name = "Transit Seat Two Tilt",
                            Code = "SB2T",
                            Image = "sb2ttwo",
                            IsRequired = true
                        });

                    SB2TAccessories.ForEach(x => x.IsRequired = true);
                }

                await NavigationService.NavigateToPageAsync("wizard/user-measurements",
                    JsonConvert.SerializeObject(SB2TAccessories), false);
            }
            else
            {
                // No model applies, for example when SelectModel received a value other than "sb2"
                // or "sb2t". The error flag is set and an alert shown instead of navigating.
                HasError = true;

                // Shows an alert message.
                await EssentialService.DisplayAlert(AppText.Error, AppText.ModelError, AppText.Ok);
            }
        }

        [RelayCommand]
        public void ShowAccessories(string model)
        {
            // Each flag compares against its own string. Any other value, including null, hides
            // all three panels, just as CloseAccessories does.
            IsShowingSB1Accessories = model == "sb1";
            IsShowingSB2Accessories = model == "sb2";
            IsShowingSB2TAccessories = model == "sb2t";
        }

        [RelayCommand]
        public void CloseAccessories()
        {
            IsShowingSB1Accessories = false;
            IsShowingSB2Accessories = false;
            IsShowingSB2TAccessories = false;
        }

        [RelayCommand]
        public void SelectModel(string model)
        {
            // Both flags come from one comparison each, so at most one model is selected. Passing
            // anything else clears the selection, and Next then reports an error unless SB1 or a
            // forced SB2 applies.
            IsSB2Selected = model == "sb2";
            IsSB2TSelected = model == "sb2t";
        }

        /// <summary>
        /// Does the same cleanup as Back, but goes to the fixed photos route instead of popping the
        /// navigation stack.
        /// </summary>
        public async Task WebBack()
        {

            RemoveNeccessaryInstructions();
            await NavigationService.NavigateToPageAsync("wizard/photos");
        }

        public override async Task Back()
        {
            RemoveNeccessaryInstructions();

            await NavigationService.PopPageAsync();
        }

        /// <summary>
        /// Reverses the instruction edits made by GetAccessoriesAndAnswers. Without this, returning
        /// to earlier steps would carry results-only lines in the session lists, and they would
        /// show up there.
        /// </summary>
        private void RemoveNeccessaryInstructions()
        {
            var bathInstructions = SessionService.BathInstructions;
            var showerInstructions = SessionService.ShowerInstructions;

            // SB2LiteDescription is only inserted on the non-SB1 path, so it is only removed under
            // the same condition.
            if (!IsSB1)
            {
                bathInstructions.Remove(AppText.SB2LiteDescription);
            }

            if (bathInstructions != null)
            {
                // List.Remove drops only the first match. Since GetAccessoriesAndAnswers adds each
                // line at most once, one removal clears it.
                if (bathInstructions.Any(x => x == AppText.SB2ToiletInstruction))
                {
                    bathInstructions.Remove(AppText.SB2ToiletInstruction);
                }
            }
            // The plastic bathtub line is only removed while the plastic bathtub setting is still
            // on. If the setting has been cleared since, the line stays.
            if (SettingsService.IsPlasticBathtub)
            {
                if (bathInstructions != null)
                {
                    if (bathInstructions.Any(x => x == AppText.PlasticBathtubInstruction))
                    {
                        bathInstructions.Remove(AppText.PlasticBathtubInstruction);
                    }
                }
            }
            // Both SB1 lines are removed here, the toilet line and the floor line. They match the
            // two lines the shower path adds.
            if (showerInstructions != null)
            {
                if (showerInstructions.Any(x => x == AppText.SB1ToiletInstruction))
                {
                    showerInstructions.Remove(AppText.SB1ToiletInstruction);
                }
            }
            if (showerInstructions != null)
            {
                if (showerInstructions.Any(x => x == AppText.SB1FloorInstruction))
                {
                    showerInstructions.Remove(AppText.SB1FloorInstruction);
                }
            }

            // The edited lists are written back to the session properties, so later steps read the
            // cleaned lists.
            SessionService.ShowerInstructions = showerInstructions;
            SessionService.BathInstructions = bathInstructions;
        }

        /// <summary>
        /// Rebuilds every result property from the current settings, so it can run many times. The
        /// instruction adds are guarded by Any checks, so repeated calls do not pile up duplicate
        /// lines.
        /// </summary>
        public void GetAccessoriesAndAnswers()
        {
            // The unit suffix is chosen first because every answer string below is built from it.
            Measurement = SettingsService.IsImperial ? AppText.InchesUnit : AppText.MillimetresUnit;

            var answers = new List<ReviewAnswer>();

            // Only this exact title leads to the SB1 path. Any other title, null included, goes to
            // the bath path.
            if (SessionService.CurrentTitle == AppText.ShowerWithStepTitle)
            {
                IsSB1 = true;

                ResultHeading = AppText.ResultsHeading1;

                var showerInstructions = SessionService.ShowerInstructions;

                // Adds are guarded so repeated calls leave one copy of each line.
                // RemoveNeccessaryInstructions takes both lines out again.
                if (!showerInstructions.Any(x => x == AppText.SB1FloorInstruction))
                    showerInstructions.Add(AppText.SB1FloorInstruction);
                if (!showerInstructions.Any(x => x == AppText.SB1ToiletInstruction))
                    showerInstructions.Add(AppText.SB1ToiletInstruction);

                SessionService.ShowerInstructions = showerInstructions;

                // The flag is only ever set to true here and is never reset in this method, so
                // once any non-empty line is seen it stays true.
                foreach (var instruction in SessionService.ShowerInstructions)
                {
                    if (!instruction.IsNullOrEmpty())
                        HasFurtherInstructions = true;
                }

                if (HasFurtherInstructions)
                {
                    FurtherInstructions =
                        SessionService.ShowerInstructions.ToHtmlList();
                    // Empty entries are dropped and repeated lines collapse into one. ToHtmlList
                    // above gets the unfiltered list.
                    Instructions =
                        SessionService.ShowerInstructions.Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
                }

                // Each settings flag adds one catalogue lookup. A code missing from the catalogue
                // adds a null entry to the list.
                var sb1Accessories = new List<Product>();

                if (SettingsService.Sb1HasBR20)
                    sb1Accessories.Add(GetSB1Accessories("BR-20-SB1"));

                if (SettingsService.SB1HasBR30)
                    sb1Accessories.Add(GetSB1Accessories("BR-30-SB1"));

                if (SettingsService.Sb1HasSPH)
                    sb1Accessories.Add(GetSB1Accessories("SPH"));

                if (SettingsService.Sb1HasSBR100)
                    sb1Accessories.Add(GetSB1Accessories("SBR100"));

                if (SettingsService.Sb1HasSBR150)
                    sb1Accessories.Add(GetSB1Accessories("SBR150"));

                if (SettingsService.Sb1HasSBR200)
                    sb1Accessories.Add(GetSB1Accessories("SBR200"));

                // The x2 flags look up the same codes as the single flags. When both are set, the
                // product appears twice in the list.
                if (SettingsService.Sb1HasSBR150x2)
                    sb1Accessories.Add(GetSB1Accessories("SBR150"));

                if (SettingsService.Sb1HasSBR200x2)
                    sb1Accessories.Add(GetSB1Accessories("SBR200"));

                // The local list is copied into a new list and assigned to the property, so the
                // toolkit raises a change notification for it.
                SB1Accessories = new List<Product>(sb1Accessories);

                // Optional measurements of zero or less show "n/a". Required ones, such as the
                // shower door width, are always formatted with the unit, even when 0.
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsBathroomDoor,
                    Value = SettingsService.ShowerBathRoomEntranceWidth > 0
                        ? $"{SettingsService.ShowerBathRoomEntranceWidth}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsShowerDoorWidth,
                    Value = $"{SettingsService.ShowerDoorWidth}{Measurement}"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsShowerClearance,
                    Value = $"{SettingsService.ShowerClearance}{Measurement}"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsShowerDepth,
                    Value = $"{SettingsService.ShowerDepth}{Measurement}"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsShowerWidth,
                    Value = $"{SettingsService.ShowerWidth}{Measurement}"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsShowerInsideStepHeight,
                    Value = $"{SettingsService.ShowerStepInsideHeight}{Measurement}"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsShowerOutsideStepHeight,
                    Value = $"{SettingsService.ShowerStepOutsideHeight}{Measurement}"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsToiletRimWidth,
                    Value = SettingsService.ShowerToiletWidthAtRim > 0
                        ? $"{SettingsService.ShowerToiletWidthAtRim}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsToiletBaseWidth,
                    Value = SettingsService.ShowerToiletWidthAtFloor > 0
                        ? $"{SettingsService.ShowerToiletWidthAtFloor}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsToiletHeight,
                    Value = SettingsService.ShowerToiletHeight > 0
                        ? $"{SettingsService.ShowerToiletHeight}{Measurement}"
                        : "n/a"
                });
            }
            else
            {
                IsSB1 = false;

                // Either the height flag or the length flag alone is enough to rule out the tilt
                // model.
                SB2TNotValid = SettingsService.SB2TNotValidFromHeight ||
                               SettingsService.SB2TNotValidFromLength;


                // ResultsHeading1 is shared with the SB1 path. ResultsHeading2 is used only when
                // the tilt model is still possible.
                if (SB2TNotValid)
                {
                    ResultHeading = AppText.ResultsHeading1;
                }
                else
                {
                    ResultHeading = AppText.ResultsHeading2;
                }

                var bathInstructions = SessionService.BathInstructions;

                // Inserted at the head once, however often the unit is switched; the Back paths
                // remove it again when the result is not SB1.
                if (!bathInstructions.Any(x => x == AppText.SB2LiteDescription))
                    bathInstructions.Insert(0, AppText.SB2LiteDescription);

                // Only added while the plastic bathtub setting is on. The same setting decides
                // whether the Back cleanup removes it.
                if (SettingsService.IsPlasticBathtub)
                {
                    if (!bathInstructions.Any(x => x == AppText.PlasticBathtubInstruction))
                        bathInstructions.Add(AppText.PlasticBathtubInstruction);
                }

                // Always present on the bath path, whatever the toilet measurements are.
                if (!bathInstructions.Any(x => x == AppText.SB2ToiletInstruction))
                    bathInstructions.Add(AppText.SB2ToiletInstruction);

                SessionService.BathInstructions = bathInstructions;

                foreach (var instruction in SessionService.BathInstructions)
                {
                    if (!instruction.IsNullOrEmpty())
                        HasFurtherInstructions = true;
                }

                // Same gating as the shower path. FurtherInstructions and Instructions keep their
                // earlier values when no non-empty line exists.
                if (HasFurtherInstructions)
                {
                    FurtherInstructions =
                        SessionService.BathInstructions.ToHtmlList();
                    Instructions =
                        SessionService.BathInstructions.Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
                }
                var sb2Accessories = new List<Product>();
                var sb2TAccessories = new List<Product>();

                // Any of the three BR-20 placements adds one BR-20 item to each list, not one per
                // placement.
                if (SettingsService.HasBR20SB2Toilet || SettingsService.HasBR20SB2Vanity ||
                    SettingsService.HasBR20SB2Wall)
                {
                    sb2Accessories.Add(GetSB2Accessories("BR-20-SB2"));
                    sb2TAccessories.Add(GetSB2TAccessories("BR-20-SB2"));
                }

                if (SettingsService.HasCBSB2)
                {
                    sb2Accessories.Add(GetSB2Accessories("CB"));
                    sb2TAccessories.Add(GetSB2TAccessories("CB"));
                }

                if (SettingsService.SB2HasSPH)
                    sb2Accessories.Add(GetSB2Accessories("SPH"));

                // The SB2T list gets its SPH entry from the SB2 catalogue lookup, while the other
                // shared items use their own model's lookup.
                if (SettingsService.SB2THasSPH)
                    sb2TAccessories.Add(GetSB2Accessories("SPH"));

                // Suction cup feet and a plastic bathtub each bring in Part #49. When both are
                // true it is still added only once per list.
                if (SettingsService.HasSuctionCupFeet || SettingsService.IsPlasticBathtub)
                {
                    sb2Accessories.Add(GetSB2Accessories("Part #49"));
                    sb2TAccessories.Add(GetSB2TAccessories("Part #49"));
                }

                if (SettingsService.SB2HasTBE24)
                {
                    sb2Accessories.Add(GetSB2Accessories("TBE24"));
                    sb2TAccessories.Add(GetSB2TAccessories("TBE24"));
                }

                // The plain and toilet variants share one item, so either flag adds RBE24 to the
                // SB2 list once.
                if (SettingsService.SB2HasRBE24 || SettingsService.SB2HasRBE24Toilet)
                    sb2Accessories.Add(GetSB2Accessories("RBE24"));

                if (SettingsService.SB2THasRBE24 || SettingsService.SB2THasRBE24Toilet)
                    sb2TAccessories.Add(GetSB2TAccessories("RBE24"));

                if (SettingsService.SB2HasRBE27 || SettingsService.SB2HasRBE27Toilet)
                    sb2Accessories.Add(GetSB2Accessories("RBE27"));

                if (SettingsService.SB2THasRBE27 || SettingsService.SB2THasRBE27Toilet)
                    sb2TAccessories.Add(GetSB2TAccessories("RBE27"));

                SB2Accessories = new List<Product>(sb2Accessories);
                SB2TAccessories = new List<Product>(sb2TAccessories);


                // Bath rows follow the shower pattern: optional distances show "n/a" at zero, and
                // the width and heights are always formatted.
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsBathroomDoor,
                    Value = SettingsService.BathBathRoomEntranceWidth > 0
                        ? $"{SettingsService.BathBathRoomEntranceWidth}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsBathWidth,
                    Value = $"{SettingsService.BathWidth}{Measurement}"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsBathInsideHeight,
                    Value = $"{SettingsService.BathDepth}{Measurement}"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsBathOutsideHeight,
                    Value = $"{SettingsService.BathHeight}{Measurement}"
                });

                // Only one length row is shown, in this order of priority: obstructions, then
                // screen, then plain length. For example, obstructions 0, screen 0 and length 1500
                // gives a Length row plus a Screen row of "n/a". If all three are zero, no length
                // row appears at all.
                if (SettingsService.BathLengthObstructions > 0)
                {
                    answers.Add(new ReviewAnswer
                    {
                        Name = AppText.ResultsBathLengthObstructions,
                        Value = $"{SettingsService.BathLengthObstructions}{Measurement}"
                    });
                }
                else if (SettingsService.BathLengthScreen > 0)
                {
                    answers.Add(new ReviewAnswer
                    {
                        Name = AppText.ResultsBathScreen,
                        Value = $"{SettingsService.BathLengthScreen}{Measurement}"
                    });
                }
                else if (SettingsService.BathLength > 0)
                {
                    answers.Add(new ReviewAnswer
                    {
                        Name = AppText.ResultsBathLength,
                        Value = $"{SettingsService.BathLength}{Measurement}"
                    });
                    answers.Add(new ReviewAnswer
                    {
                        Name = AppText.ResultsBathScreen,
                        Value = "n/a"
                    });
                }

                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsBathtubToWallDistance,
                    Value = SettingsService.BathWallDistance > 0
                        ? $"{SettingsService.BathWallDistance}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsBathToiletDistance,
                    Value = SettingsService.BathToiletDistance > 0
                        ? $"{SettingsService.BathToiletDistance}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsBathVanityDistance,
                    Value = SettingsService.BathVanityDistance > 0
                        ? $"{SettingsService.BathVanityDistance}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsToiletRimWidth,
                    Value = SettingsService.BathToiletWidthAtRim > 0
                        ? $"{SettingsService.BathToiletWidthAtRim}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsToiletBaseWidth,
                    Value = SettingsService.BathToiletWidthAtFloor > 0
                        ? $"{SettingsService.BathToiletWidthAtFloor}{Measurement}"
                        : "n/a"
                });
                answers.Add(new ReviewAnswer
                {
                    Name = AppText.ResultsToiletHeight,
                    Value = SettingsService.BathToiletHeight > 0
                        ? $"{SettingsService.BathToiletHeight}{Measurement}"
                        : "n/a"
                });
                // Only updated on the bath path. The shower path leaves the earlier value as it
                // was.
                IsSB2TNotValidForToilet = SettingsService.SB2TNotValidForToilet;
            }

            // With the imperial unit on, each non-"n/a" value has its last character removed
            // before parsing. The idea is to drop a one-character unit suffix, as in value 30 with
            // suffix, giving "30", then 30, then ToInches(30) plus the suffix again. A longer
            // suffix leaves text that double.Parse rejects.
            try
            {
                if (SettingsService.IsImperial)
                {
                    foreach (var answer in answers)
                    {
                        if (!answer.Value.Contains("n/a"))
                        {
                            answer.Value = answer.Value.Substring(0, answer.Value.Length - 1);
                            var inches = Extensions.ToInches(double.Parse(answer.Value));
                            answer.Value = $"{inches}{Measurement}";
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                BathCheckLogging.Log(exc);
            }

            // The session and the bound property each get their own list object. The ReviewAnswer
            // items themselves are shared between the two lists.
            SessionService.Measurements = new List<ReviewAnswer>(answers);
            Answers = new List<ReviewAnswer>(answers);
        }
    }
}
