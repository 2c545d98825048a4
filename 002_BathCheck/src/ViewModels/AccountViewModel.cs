/*
 * Shows the user's saved wizard results and lets them reopen or delete one. Stored history records
 * hold JSON strings, which GetHistory turns into display rows sorted newest first, each carrying
 * the select and delete commands. Selecting a row deserializes its measurements, instructions and
 * photos back into the shared session service and navigates to the wizard review page with the
 * cleaned product JSON. The list reloads after a delete and whenever an UpdateAccountPage message
 * arrives.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BathCheck.Models;
using BathCheck.Services;
using BathCheck.Utilities;
using static BathCheck.Resources.AppText;

namespace BathCheck.ViewModels
{
    [AnalyticsViewName("Account")]
    public partial class AccountViewModel : BaseViewModel
    {
        #region Observable Properties

        [ObservableProperty]
        private List<DisplayHistory> history;

        [ObservableProperty]
        private string headingText;

        #endregion

        #region Overrides

        /// <summary>
        /// Loads history once before subscribing, so the first list appears even if no update
        /// message is ever sent.
        /// </summary>
        public override async void Init(object initData)
        {
            base.Init(initData);
            await GetHistory();

            MessagingService.Subscribe(this, "UpdateAccountPage", async (sender) =>
            await GetHistory());
        }

        #endregion Overrides

        #region Private Methods

        private async Task GetHistory()
        {
            var history = await HistoryService.GetHistory();

            var convertedHistory = new List<DisplayHistory>();

            foreach (var item in history)
            {
                // Images holds a JSON array of strings; its first entry becomes the row thumbnail,
                // or null when the array is empty or deserializes to null.
                var images = JsonConvert.DeserializeObject<List<string>>(item.Images);
                convertedHistory.Add(new DisplayHistory
                {
                    Id = item.Id,
                    Name = item.Name,
                    DateCreated = item.DateCreated,
                    Products = item.Products,
                    Measurements = item.Measurements,
                    Images = item.Images,
                    Image = images?.FirstOrDefault(),
                    FurtherInstructions = item.FurtherInstructions,
                    SelectHistoryCommand = SelectHistoryCommand,
                    DeleteHistoryCommand = DeleteHistoryCommand
                });
            }

            // Sorted descending, so the most recent DateCreated is listed first.
            History = new List<DisplayHistory>(convertedHistory.OrderByDescending(x => x.DateCreated));

            var alternativeSwipeText = EssentialService.DevicePlatform == SharedPlatform.iOS
               ? $"Swipe to delete."
               : $"Long press to delete.";

            // The heading gives platform-specific delete instructions: iOS users swipe, every
            // other platform long presses; an empty list shows a prompt instead.
            HeadingText = History.Count() > 0
                ? $"Your saved results can be viewed here and tapped for details.\n{alternativeSwipeText}"
                : $"You have no history, complete a wizard flow to see";
        }

        #endregion Private Methods

        #region Relay Commands

        [RelayCommand]
        public async Task SelectHistory(int id)
        {
            var selectedHistory = History.FirstOrDefault(x => x.Id == id);
            var images = JsonConvert.DeserializeObject<List<string>>(selectedHistory.Images);

            SessionService.Measurements = JsonConvert.DeserializeObject<List<ReviewAnswer>>(selectedHistory.Measurements);
            SessionService.Name = selectedHistory.Name;

            // Removes every property whose name starts with TapCommand at any depth before
            // deserializing, and the same stripped JSON is passed to the review page.
            var jArray = JArray.Parse(selectedHistory.Products);

            jArray
                .Descendants()
                .OfType<JProperty>()
                .Where(attr => attr.Name.StartsWith("TapCommand"))
                .ToList()
                .ForEach(attr => attr.Remove());

            var deserializedProducts = JsonConvert.DeserializeObject<List<BathCheck.Models.Product>>(jArray.ToString());
            var product = deserializedProducts.FirstOrDefault();

            // Only the first product's code decides the slot: SB1 fills the shower session fields,
            // anything else the bath fields.
            var isShower = product.Code == "SB1";

            var furtherInstructions = new List<string>();

            // A record without instructions yields an empty list rather than null in the session.
            if (!(selectedHistory.FurtherInstructions is null))
            {
                furtherInstructions = JsonConvert.DeserializeObject<List<string>>(selectedHistory.FurtherInstructions);
            }

            if (isShower)
            {
                SessionService.ShowerInstructions = furtherInstructions;
                // Expects the saved image array to hold at least three entries; fewer makes this
                // indexing throw.
                SessionService.ShowerPhoto0 = images[0];
                SessionService.ShowerPhoto1 = images[1];
                SessionService.ShowerPhoto2 = images[2];
            }
            else
            {
                SessionService.BathInstructions = furtherInstructions;
                SessionService.BathPhoto0 = images[0];
                SessionService.BathPhoto1 = images[1];
                SessionService.BathPhoto2 = images[2];
            }

            await NavigationService.NavigateToPageAsync("wizard/review", jArray.ToString(), false);
        }
        
        [RelayCommand]
        public async Task DeleteHistory(int id)
        {
            var deleteConfirmation = await EssentialService.DisplayAlert("Delete History", "Are you sure you want to delete the selected history?", Delete, Cancel);

            // Only a confirmed dialog removes the record, then the list is rebuilt from the
            // service so the heading and ordering update too.
            if (deleteConfirmation == true)
            {
                await HistoryService.RemoveHistory(id);

                await GetHistory();
            }
        }

        #endregion
    }
}
