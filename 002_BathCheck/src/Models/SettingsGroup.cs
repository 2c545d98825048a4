/*
 * A named list of Settings, filled by copying the constructor's list, so later changes to that
 * source list don't show here.
 */
using System.Collections.Generic;

namespace BathCheck.Models
{
    public class SettingsGroup : List<Settings>
    {

        public string Name { get; private set; }

        public SettingsGroup(string name, List<Settings> settings) : base(settings)
        {
            Name = name;
        }
    }
}
