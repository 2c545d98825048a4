/*
 * Holds the navigation route strings as compile-time constants. Paths nest with slashes under a
 * parent segment: wizard steps sit under wizard, the about page under settings, and product
 * details under product-range. The shower and bath step routes then follow as two groups.
 */
namespace BathCheck.Utilities
{
    /// <summary>
    /// Because these are const, each value is copied into calling code at compile time, so an
    /// edited string reaches another assembly only after that assembly is rebuilt.
    /// </summary>
    public static class Constants
    {
        public const string HomePage = "home";
        public const string SettingsPage = "settings";
        public const string AccountPage = "account";
        /// <summary>
        /// LocationPage is the bare wizard segment that every wizard/ route below extends.
        /// </summary>
        public const string LocationPage = "wizard";
        public const string ProductRangePage = "product-range";
        public const string ReviewPage = "wizard/review";
        public const string AboutPage = "settings/about";
        public const string PrivacyPolicyPage = "privacy-policy";
        public const string ImageViewPage = "image-view";
        public const string PdfViewPage = "pdf-view";
        public const string ProductDetailsPage = "product-range/product-details";
        public const string ResultsPage = "wizard/results";
        public const string OrderPage = "wizard/order";
        public const string PhotosPage = "wizard/photos";
        public const string UserMeasurementsPage = "wizard/user-measurements";

        // Shower
        public const string ShowerBathroomEntryPage = "wizard/shower-bathroom-entry";
        /// <summary>
        /// Each shower and bath route value differs from every other in this class, so no two
        /// constants resolve to the same page.
        /// </summary>
        public const string ShowerDoorSizePage = "wizard/shower-door-size";
        public const string ShowerClearancePage = "wizard/shower-clearance";
        public const string ShowerDimensionsPage = "wizard/shower-dimensions";
        public const string ShowerStepPage = "wizard/shower-step";
        public const string ShowerToiletPage = "wizard/shower-toilet";

        // Bath
        public const string BathBathroomEntryPage = "wizard/bath-bathroom-entry";
        /// <summary>
        /// Bath step routes use the bath- prefix after wizard/, which keeps them apart from the
        /// shower- routes above.
        /// </summary>
        public const string BathNarrowRoomPage = "wizard/bath-narrow-room";
        public const string BathHeightPage = "wizard/bath-height";
        public const string BathLengthInFrontOfObstructionsPage = "wizard/bath-length-obstructions";
        public const string BathLengthPage = "wizard/bath-length";
        public const string BathScreenPage = "wizard/bath-screen";
        public const string BathToiletDistancePage = "wizard/bath-toilet-distance";
        public const string BathToiletPage = "wizard/bath-toilet";
        public const string BathVanityPage = "wizard/bath-vanity";
        public const string BathWidthPage = "wizard/bath-width";
    }
}
