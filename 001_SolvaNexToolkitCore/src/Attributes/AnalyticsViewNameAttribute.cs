using System;

namespace SolvaNex.Toolkit.Core.Attributes
{
    /// <summary>
    /// Names the view that a view model reports to analytics.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AnalyticsViewNameAttribute : Attribute
    {
        public readonly string ViewName;
        public AnalyticsViewNameAttribute(string viewName)
        {
            ViewName = viewName;
        }
    }
}
