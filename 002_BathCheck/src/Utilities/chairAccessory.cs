namespace BathCheck.Utilities
{
    /// <summary>
    /// Product codes for chair accessories. Accessories sets Product.Code from these values, and
    /// the wizard view models match products by the same strings, so a value here must equal the
    /// literal any view model compares with. A code that nothing compares is the member's own name.
    /// </summary>
    public static class chairAccessory
    {
        public const string AP1 = "AP1";
        public const string AP2 = "AP2";
        public const string AXL = "AXL";
        /// <summary>
        /// Custom size bridge; ResultsViewModel adds "CB" for SB2 and SB2T when HasCBSB2 is set.
        /// </summary>
        public const string CustomBridge = "CB";
        public const string FFP18 = "FFP18";
        public const string FFP22 = "FFP22";
        public const string FFP26 = "FFP26";
        public const string LAT = "LAT";
        /// <summary>
        /// Laterals belt; UserMeasurementsView, OrderViewModel and ReviewViewModel compare
        /// "LAT-BELT".
        /// </summary>
        public const string LATBELT = "LAT-BELT";
        public const string NRA = "NRA";
        public const string P1 = "P1";
        public const string P2 = "P2";
        public const string PBC = "PBC";
        public const string PBF = "PBF";
        public const string POM = "POM";
        /// <summary>
        /// 300mm SB1 bridge; ResultsViewModel adds "BR-30-SB1" when SB1HasBR30 is set.
        /// </summary>
        public const string SB1BridgeShort = "BR-30-SB1";
        /// <summary>
        /// 200mm SB1 bridge; ResultsViewModel adds "BR-20-SB1" when Sb1HasBR20 is set.
        /// </summary>
        public const string SB1BridgeShortest = "BR-20-SB1";
        public const string SB1E = "SB1E";
        /// <summary>
        /// 200mm SB2/SB2T bridge; ResultsViewModel adds "BR-20-SB2" for the BR20 toilet, vanity
        /// and wall flags.
        /// </summary>
        public const string SB2BridgeShort = "BR-20-SB2";
        /// <summary>
        /// Rolling chair extension tubes, +100mm; ResultsViewModel adds "RBE24" for the RBE24
        /// height flags.
        /// </summary>
        public const string SB2TRollExtender24 = "RBE24";
        /// <summary>
        /// Rolling chair extension tubes, +175mm; ResultsViewModel adds "RBE27" for the RBE27
        /// height flags.
        /// </summary>
        public const string SB2TRollExtender27 = "RBE27";
        public const string SB6c125CW = "SB6c125CW";
        public const string SBR100 = "SBR100";
        public const string SBR150 = "SBR150";
        public const string SBR200 = "SBR200";
        /// <summary>
        /// Tub base extension tubes; ResultsViewModel adds "TBE24" when SB2HasTBE24 is set.
        /// </summary>
        public const string SBTubeExtender24 = "TBE24";
        /// <summary>
        /// Suction cup feet; ResultsViewModel adds "Part #49" for SB2 and SB2T when
        /// HasSuctionCupFeet or IsPlasticBathtub is set, and ReviewViewModel lists it as a set.
        /// </summary>
        public const string SC = "Part #49";
        public const string SCCFOPEN = "SCCFOPEN";
        public const string SCCFOPENP6 = "SCCFOPENP6";
        public const string SCCFSB7E = "SCCFSB7E";
        public const string SCO = "SCO";
        public const string SCOC = "SCOC";
        public const string SCOP = "SCOP";
        public const string SCP1 = "SCP1";
        public const string SCP2 = "SCP2";
        public const string SCSFOPEN = "SCSFOPEN";
        public const string SCSFOPEN6 = "SCSFOPEN6";
        public const string SCSFOPENHOP = "SCSFOPENHOP";
        public const string SCSFOPENHOP22 = "SCSFOPENHOP22";
        public const string SCSFOPENHOP26 = "SCSFOPENHOP26";
        public const string SCSFOPENHOPP6 = "SCSFOPENHOPP6";
        public const string SCSFOPENHS = "SCSFOPENHS";
        public const string SCSFOPENHSXL = "SCSFOPENHSXL";
        public const string SCSFOPENP = "SCSFOPENP";
        public const string SCSFOPENPHP6 = "SCSFOPENPHP6";
        public const string SCSFOPENPP6 = "SCSFOPENPP6";
        public const string SCSFOPENSP = "SCSFOPENSP";
        /// <summary>
        /// Standard soft foam XL cushion; UserMeasurementsView adds "SCSF1-3 XL" for the widest
        /// hip band.
        /// </summary>
        public const string SCSFOPENXL = "SCSF1-3 XL";
        public const string SD = "SD";
        public const string SPH = "SPH";
        public const string SPH6 = "SPH6";
        public const string TBR = "TBR";
        public const string TBR22 = "TBR22";
        public const string TBR26 = "TBR26";
    }
}
