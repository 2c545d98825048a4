/*
 * Keeps saved check results in a local SQLite file in the app data folder. Each public method
 * first awaits Init. On its first call, Init resolves the session service from the TinyIoC
 * container, opens the connection and creates the History table. AddHistory turns the products,
 * the session's measurements and instructions, and three photo settings into JSON strings stored
 * on one History row.
 */
using BathCheck.Models;
using BathCheck.Services;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace BathCheck.Forms.Services
{
    public class HistoryService : IHistoryService
    {
        SQLiteAsyncConnection _db;

        ISessionService _sessionService;

        private void InitDependencies()
        {
            if(_sessionService != null)
                return;

            _sessionService = TinyIoC.TinyIoCContainer.Current.Resolve<BathCheck.Services.ISessionService>();
        }

        async Task Init()
        {
            InitDependencies();

            // Opening the connection and creating the table happen only on the first call; later
            // calls return here.
            if (_db != null)
                return;

            var databasePath = System.IO.Path.Combine(FileSystem.AppDataDirectory, "MyData.db");
            _db = new SQLiteAsyncConnection(databasePath);

            await _db.CreateTableAsync<History>();
        }

        public async Task<bool> AddHistory(List<Product> products, string name)
        {
            await Init();

            var images = new List<string>();

            var instructions = new List<string>();

            // The first product picks the set: code "SB1" takes the shower instructions and
            // photos, and any other code takes the bath ones. This means products must hold at
            // least one item.
            if(products.FirstOrDefault().Code == "SB1")
            {
                instructions = _sessionService.ShowerInstructions;

                // The photos come from App.AppSettings, not from the SessionService photo fields,
                // and each branch stores exactly three.
                images.Add(App.AppSettings.ShowerPhoto0);
                images.Add(App.AppSettings.ShowerPhoto1);
                images.Add(App.AppSettings.ShowerPhoto2);
            }
            else
            {
                instructions = _sessionService.BathInstructions;

                images.Add(App.AppSettings.BathPhoto0);
                images.Add(App.AppSettings.BathPhoto1);
                images.Add(App.AppSettings.BathPhoto2);
            }

            History history = new History()
            {
                Name = name,
                DateCreated = DateTime.Now,
                Products = Newtonsoft.Json.JsonConvert.SerializeObject(products),
                Measurements = Newtonsoft.Json.JsonConvert.SerializeObject(_sessionService.Measurements),
                Images = Newtonsoft.Json.JsonConvert.SerializeObject(images),
                FurtherInstructions = Newtonsoft.Json.JsonConvert.SerializeObject(instructions)
            };

            // Any non-negative count from the insert, zero included, gives true.
            return await _db.InsertAsync(history) < 0 ? false : true;
        }

        public async Task<bool> RemoveHistory(int id)
        {
            await Init();

            // True only when a row with that primary key existed and was deleted.
            return await _db.DeleteAsync<History>(id) > 0;
        }

        public async Task<List<History>> GetHistory()
        {
            await Init();

            return await _db.Table<History>().ToListAsync();
        }
    }
}
