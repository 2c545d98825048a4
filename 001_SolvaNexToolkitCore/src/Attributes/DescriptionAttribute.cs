using System;

namespace SolvaNex.Toolkit.Core.Attributes
{
    /// <summary>
    /// The display text of an enum value, read by EnumExtensions.GetDescription.
    /// </summary>
    public class DescriptionAttribute : Attribute
    {
        public readonly string DescriptionText;
        public DescriptionAttribute(string descriptionText)
        {
            DescriptionText = descriptionText;
        }
    }
}
