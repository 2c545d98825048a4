using BathCheck.Models;
using System.Collections.Generic;

namespace BathCheck.Models
{
    /// <summary>
    /// This Model is used to group the Products together under a named category.
    /// </summary>
    public class ProductGroup : List<Product>
    {
        public string Name { get; private set; }

        /// <summary>
        /// Copies products; later changes to that list don't reach the group, and null throws.
        /// </summary>
        public ProductGroup(string name, List<Product> products) : base(products)
        {
            Name = name;
        }
    }
}
