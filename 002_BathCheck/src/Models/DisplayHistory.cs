using System.Collections.Generic;
using System.Windows.Input;

namespace BathCheck.Models
{
    /// <summary>
    /// Wrapper of the History object so that a List of History can be binded to a view together with its main image and commands
    /// </summary>
    public class DisplayHistory : History
    {
        /// <summary>
        /// Holds the main Image from the History object for easy display in the list of history views
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// Commands are set per item by whoever builds the list; an unset one stays null.
        /// </summary>
        public ICommand DeleteHistoryCommand { get; set; }
        public ICommand SelectHistoryCommand { get; set; }
    }
}
