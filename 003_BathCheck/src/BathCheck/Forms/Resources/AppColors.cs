/*
 * Looks up named colors in the running App's resource dictionary and returns them as Xamarin.Forms
 * Color values. Every lookup goes through GetColor, which logs a failed lookup and returns the
 * default Color instead of throwing.
 */
using BathCheck.Utilities;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace BathCheck.Forms.Resources
{
    /// <summary>
    /// AppColors is the utility class to get access to the color values that are
    /// placed into the application Resources.
    /// </summary>
    public static class AppColors
    {
        static App _app => Application.Current as App;
        /// <summary>
        /// Returns default(Color) when the current application is not an App, when it has no
        /// Resources, when the key is missing, or when the stored value cannot be cast to Color.
        /// </summary>
        public static Color GetColor(string key)
        {
            try
            {
                if (_app?.Resources != null)
                {
                    return (Color)_app.Resources[key];
                }
            }
            catch (KeyNotFoundException)
            {
                BathCheckLogging.Log("AppColor key not found: " + key);
            }
            catch(Exception ex)
            {
                BathCheckLogging.Log(ex);
            }

            return default;
        }
        /// <summary>
        /// Each named property runs a fresh lookup on every read, so a resource that is replaced at
        /// run time is picked up.
        /// </summary>
        public static Color PrimaryBrandColor => GetColor("PrimaryBrandColor");
        public static Color SecondaryBrandColor => GetColor("SecondaryBrandColor");
        public static Color PrimaryWhite => GetColor("PrimaryWhite");
        public static Color PrimaryBlack => GetColor("PrimaryBlack");
        public static Color PrimaryGray => GetColor("PrimaryGray");
        public static Color SecondaryGray => GetColor("SecondaryGray");
        public static Color TertiaryGray => GetColor("TertiaryGray");
    }
}
