/*
 * Holds wizard state in memory for the current run: title, measurements, name, photo paths, and
 * bath and shower instruction lists. HistoryService reads the measurements and instructions when
 * it saves a record.
 */
using BathCheck.Models;
using BathCheck.Services;
using System.Collections.Generic;

namespace BathCheck.Forms.Services
{
    public class SessionService : ISessionService
    {
        public string CurrentTitle { get; set; }
        public List<ReviewAnswer> Measurements { get; set; }
        public string Name { get; set; }
        public string ShowerPhoto0 { get; set; }
        public string ShowerPhoto1 { get; set; }
        public string ShowerPhoto2 { get; set; }
        public string BathPhoto0 { get; set; }
        public string BathPhoto1 { get; set; }
        public string BathPhoto2 { get; set; }
        /// <summary>
        /// Both instruction lists start empty, so a saved history stores an empty JSON array rather
        /// than null.
        /// </summary>
        public List<string> BathInstructions { get; set; } = new List<string>();
        public List<string> ShowerInstructions { get; set; } = new List<string>();
    }
}
