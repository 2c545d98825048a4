using SQLite;
using System;

namespace BathCheck.Models
{
    /// <summary>
    /// SQLite row for one saved assessment. Products, Measurements and Images hold JSON text, so
    /// changing those shapes must still read rows already stored. Id is assigned by SQLite on
    /// insert.
    /// </summary>
    public class History
    {
        /// <summary>
        /// The ID of the History.
        /// Is Primary Key as a result of the SQLite Integration
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }


        /// <summary>
        /// The Date that an assessment was created is a critical data point for the History
        /// </summary>
        public DateTime DateCreated { get; set; }

        
        /// <summary>
        /// Collection of Product Objects serielized into JSON
        /// </summary>
        public string Products { get; set; }


        /// <summary>
        /// Collection of measurements taken during the assessment ran. Serielized into JSON.
        /// </summary>
        public string Measurements { get; set; }


        /// <summary>
        /// Additional instructions given to the supplier. Not a requirement. Can be empty.
        /// </summary>
        public string FurtherInstructions { get; set; }


        /// <summary>
        /// Images taken during the assessment.
        /// Serielized into JSON.
        /// </summary>
        public string Images { get; set; }


        /// <summary>
        /// Name given to the Assessment (Can be empty)
        /// </summary>
        public string Name { get; set; }
    }
}
