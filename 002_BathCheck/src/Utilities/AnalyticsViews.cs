namespace BathCheck.Utilities
{
    /// <summary>
    /// Analytics view names given as constants, for the view models that name theirs here.
    /// </summary>
    public static class AnalyticsViews
    {
        public const string WizardShowerBathroomEntry = "Wizard_Shower_Bathroom_Entry";
        public const string WizardShowerDoorSize = "Wizard_Shower_Door_Size";
        public const string WizardShowerClearance = "Wizard_Shower_Clearance";
        public const string WizardShowerDimensions = "Wizard_Shower_Dimensions";
    }
}
