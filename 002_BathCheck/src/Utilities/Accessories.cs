/*
 * Holds the accessory catalogue for the chair models as data built in code. Four properties return
 * flat lists of accessory codes. The rest return titled groups of Product entries, each with a
 * name, a code, an image key and an optional note. Every getter builds a new list each time it is
 * read, so no state is shared between calls, and a caller may sort, filter or edit what it gets
 * without changing later reads. The code lists hold chairAccessory values that also appear as
 * Product codes in the grouped catalogues, so a caller can match a Product's Code against a list.
 * The class only supplies the data: it does no matching itself and needs no particular call order.
 */
using System;
using System.Collections.Generic;
using BathCheck.Models;

namespace BathCheck.Utilities
{
    /// <summary>
    /// The class has no fields and no cache; all the data lives in the getter bodies. Changing a
    /// catalogue means editing the matching property, and a product shared by several chairs has to
    /// be edited once for each chair that lists it.
    /// </summary>
    public static class Accessories
    {
        /// <summary>
        /// Twelve codes: four bridges (SB1BridgeShortest, SB1BridgeShort, CustomBridge,
        /// SB2BridgeShort), three base risers, four height extenders and the straight push handle
        /// SPH. Each one appears as a Product Code in at least one of the SB1, SB2 or SB2T
        /// catalogues below. SPH also appears in SB3T.
        /// </summary>
        public static List<string> AccessoriesToNotShow
        {
            // Nothing in the getter depends on input or on earlier reads, so its result is the
            // same every time. Only the chairAccessory values it reads could change what it
            // returns.
            get
            {
                // Worked example: removing every Product whose Code is in this list from
                // SB1Accessories empties the "Custom Parts & Bridge Accessories for SB1" group,
                // because all three of its codes are here. The SB1 riser group loses SBR100,
                // SBR150, SBR200 and SB1E, which leaves SD and SC. Code that shows groups after
                // such a filter should expect a group with no products.
                return new List<string>
                {
                    chairAccessory.SPH,
                    chairAccessory.SB1BridgeShortest,
                    chairAccessory.SB1BridgeShort,
                    chairAccessory.CustomBridge,
                    chairAccessory.SBR100,
                    chairAccessory.SBR150,
                    chairAccessory.SBR200,
                    chairAccessory.SB2BridgeShort,
                    chairAccessory.SB2TRollExtender24,
                    chairAccessory.SB2TRollExtender27,
                    chairAccessory.SBTubeExtender24,
                    chairAccessory.SB1E
                };
            }
        }

        /// <summary>
        /// Thirteen codes. They are the six in PetiteAccessories plus TBR, PBF, LAT, LATBELT and
        /// PBC, and the two XL open front cushions SCSFOPENXL and SCSFOPENHSXL. The trailing comma
        /// after the last entry is allowed in a C# collection initializer and adds no element.
        /// </summary>
        public static List<string> AccessoriesToNotShowFromUserMeasurements
        {
            // LAT and LATBELT each sit in two groups of the SB1, SB2, SB2T and SB3T catalogues:
            // the petite group and the user supports group. A filter that tests every Product
            // against this list removes both copies. A filter that stops after the first match
            // would leave one copy behind.
            get
            {
                // Worked example on SB2TAccessories: its petite group of thirteen products keeps
                // only SCSFOPENSP, SCSFOPENP, SCSFOPENHOP and POM. The backrest group keeps only
                // SPH, the XL group keeps only AXL, and the user supports group keeps only POM.
                return new List<string>
                {
                    chairAccessory.P1,
                    chairAccessory.P2,
                    chairAccessory.AP1,
                    chairAccessory.AP2,
                    chairAccessory.TBR,
                    chairAccessory.PBF,
                    chairAccessory.LAT,
                    chairAccessory.LATBELT,
                    chairAccessory.PBC,
                    chairAccessory.SCP1,
                    chairAccessory.SCP2,
                    chairAccessory.SCSFOPENXL,
                    chairAccessory.SCSFOPENHSXL,
                };
            }
        }

        /// <summary>
        /// Six codes, and every one of them is also in AccessoriesToNotShowFromUserMeasurements. A
        /// caller that already removes that larger list gains nothing from this one. Nothing keeps
        /// the two lists in step: a code added here is not added there.
        /// </summary>
        public static List<string> PetiteAccessories
        {
            // P1, P2, AP1 and AP2 appear only in the petite groups of SB1, SB2, SB2T and SB3T.
            // None of the SB6, SB7e, P1 or P2 catalogues contain them, so this list has no effect
            // on those catalogues.
            get
            {
                // SCP1 and SCP2 reach further. SCP2 also sits in the first group of P1Accessories
                // and SCP1 in the second group of P2Accessories. Filtering those two catalogues by
                // this list therefore removes one cushion from each.
                return new List<string>
                {
                    chairAccessory.P1,
                    chairAccessory.P2,
                    chairAccessory.AP1,
                    chairAccessory.AP2,
                    chairAccessory.SCP1,
                    chairAccessory.SCP2
                };
            }
        }

        /// <summary>
        /// Three codes: the two XL open front cushions and AXL. Together they make up the whole "XL
        /// Options" group of SB1, SB2, SB2T and SB3T, so removing them leaves that group empty in
        /// each of those four catalogues. The SB6c-22 and SB6c-26 XL cushions use their own codes
        /// and are not touched.
        /// </summary>
        public static List<string> AccessoriesToNotShowIfDoorIsNarrow
        {
            // The two XL cushions are also in AccessoriesToNotShowFromUserMeasurements, but AXL is
            // not. A caller that applies only that list keeps AXL in the XL group. A caller that
            // applies this list as well removes all three.
            get
            {
                // The order of the codes has no effect on a membership test. Listing a code twice
                // here would not change which Products a Contains check removes.
                return new List<string>
                {
                    chairAccessory.SCSFOPENXL,
                    chairAccessory.SCSFOPENHSXL,
                    chairAccessory.AXL
                };
            }
        }


        /// <summary>
        /// The SB1 catalogue has eight groups. Its petite group has no PBF, and its backrest group
        /// includes NRA alongside TBR, PBC and SPH. The riser group holds the three base risers,
        /// SB1E, SD and SC, and the last group holds the custom bridge and the two SB1 bridges. SB2
        /// and SB2T use other codes in those last two groups.
        /// </summary>
        public static List<ProductGroup> SB1Accessories
        {
            // A List keeps insertion order, so groups and products come back in the order they are
            // written here. Any display that relies on the overlay group coming first depends on
            // this sequence.
            get
            {
                // Products without an ExtraInfo initializer leave that property at its default
                // value, so code reading ExtraInfo must handle entries that never set it. LAT,
                // LATBELT and POM are listed twice with the same Name, Code and Image, so
                // flattening all groups yields those codes twice. Image keys are not unique: all
                // three risers use "sbr", both shorter bridges use "brsb1", and "scsf" covers
                // several cushions, including the XL high spec one.
                return new List<ProductGroup>
                {
                    new ProductGroup("Seat Overlays to Close Off Opening", new List<Product>
                    {
                        new Product{Name = "Cushion Overlay for Standard PU Open Front Cushions Only", Code = chairAccessory.SCO, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Cushions SCSF1-3, SCSF1-3 H, SCCF1-3", Code = chairAccessory.SCOC, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Petite Cushions SCSF1-3 P or SCP1", Code = chairAccessory.SCOP , Image = "scop"},
                    }),
                    new ProductGroup("Petite Options - Fitting SB1", new List<Product>
                    {
                        new Product{ Name = "Petite Buddy P1 Adapter Kit, 300mm, 12 Inch Wide. Note Footrest has to remain as original", Code = chairAccessory.P1, Image = "p1accessory"},
                        new Product{ Name = "Petite Buddy P2 Adapter Kit, 400mm, 16 Inch Wide. Note Footrest has to remain as original", Code = chairAccessory.P2, Image = "p2accessory"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Smallest 05 Petite Opening",Code = chairAccessory.SCSFOPENSP, Image = "scsf05p", ExtraInfo = "Aperture 120mm (4.5\"), Slot 65mm (2.5\") Tailbone 100mm (4\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENHOP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, PU Foam, Small P1 Petite Opening, Standard Issue with P1 Kit", Code = chairAccessory.SCP1, Image = "scp1", ExtraInfo = "Aperture 145mm (5.5\") Slot 72mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, PU Foam, Medium P2 Petite Opening, Standard Issue with P2 Kit", Code = chairAccessory.SCP2, Image = "scp2", ExtraInfo = "Aperture 145mm (5.5\") Slot 72mm (3\"), Tailbone 155mm (6\")"},
                        new Product{ Name = "Petite Arms - Width Between Arms Reduced to 300mm, 12 inch (P1 Equivalent), Std with P1", Code = chairAccessory.AP1, Image = "ap1"},
                        new Product{ Name = "Petite Arms - Width Between Arms Reduced to 415mm, 16 inch (P2 Equivalent), Std with P2", Code = chairAccessory.AP2, Image = "ap2"},
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom"},
                    }),
                    new ProductGroup("Adult Options - Fitting SB1", new List<Product>
                    {
                        new Product{ Name = "Cushion Open Front Soft Foam, Standard Dimensions", Code = chairAccessory.SCSFOPEN, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, Standard Dimensions", Code = chairAccessory.SCSFOPENHS, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Closed Front Soft Foam", Code = chairAccessory.SCCFOPEN, Image = "sccf", ExtraInfo = "Aperture 190mm (7.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("XL Options - Fitting SB1", new List<Product>
                    {
                        new Product{Name = "Cushion Open Front Soft Foam, with XL 22\" Dimensions", Code = chairAccessory.SCSFOPENXL, Image = "scsfxl" , ExtraInfo = "Aperture 180mm (7\"), Slot 100mm (4\"), Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, with XL 22\" Dimensions", Code = chairAccessory.SCSFOPENHSXL, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 100mm (4\"), Tailbone 90mm (3.5\")"},
                        new Product{ Name = "XL Arms - Width Between Arms Increased to 560mm, 22 inch", Code = chairAccessory.AXL, Image = "axl"},
                    }),
                    new ProductGroup("Back Rest & Neck Rest - Fitting SB1", new List<Product>
                    {
                        new Product{ Name = "Backrest - Tensioned Fabric", Code = chairAccessory.TBR, Image = "tbr"},
                        new Product{ Name = "Backrest - Padded Foam (incl mounting brackets, screws, holes may need to be drilled", Code = chairAccessory.PBC, Image = "pbc", ExtraInfo = "Cannot be used with Petite P1 or P2"},
                        new Product{ Name = "Neckrest Accessory for SB1, SB2 (Comes standard on SB2T, SB3T)", Code = chairAccessory.NRA, Image = "nra"},
                        new Product{ Name = "Straight Push Handle", Code = chairAccessory.SPH, Image = "sph"},
                    }),
                    new ProductGroup("User Supports - Fitting SB1", new List<Product>
                    {
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom" },
                    }),
                    new ProductGroup("Height Risers / Suction Feet - Fits SB1", new List<Product>
                    { 
                        new Product{ Name = "Shower base riser 100mm, 4 inch (set of 4 legs) 1 x Set Comes With The Chair", Code = chairAccessory.SBR100, Image = "sbr" },
                        new Product{ Name = "Shower base riser 150mm, 6 inch (set of 4 legs)", Code = chairAccessory.SBR150, Image = "sbr" },
                        new Product{ Name = "Shower base riser 200mm, 8 inch (set of 4 legs)", Code = chairAccessory.SBR200, Image = "sbr" },
                        new Product{ Name = "Rolling Chair Seat Height Extender (Lifts Seat Height +75mm, 3 inch)", Code = chairAccessory.SB1E, Image = "sb1e" },
                        new Product{ Name = "Shower Discs used for non-smooth floors, allows suction cup feet to stick (set of 4)", Code = chairAccessory.SD, Image = "sd" },
                        new Product{ Name = "Suction Cup Feet (set of 4)", Code = chairAccessory.SC, Image = "suctioncupfeet" },
                    }),
                    new ProductGroup("Custom Parts & Bridge Accessories for SB1", new List<Product>
                    {
                        new Product{Name = "Custom Size Bridge", Code = chairAccessory.CustomBridge, Image = "cb" , ExtraInfo = "- Made to order"},
                        new Product{ Name = "Bridge - Shorter 200mm (8 inch) for SB1", Code = chairAccessory.SB1BridgeShortest, Image = "brsb1"},
                        new Product{ Name = "Bridge - Shorter 300mm (12 inch) for SB1", Code = chairAccessory.SB1BridgeShort, Image = "brsb1"},
                    }),
                };
            }
        }

        /// <summary>
        /// The SB2 catalogue has eight groups. The first six match SB1 product for product, with
        /// titles naming SB2. The riser group holds the two rolling chair extension tube sets, the
        /// tub base tube set and SC, with no SBR risers, SB1E or SD. The bridge group holds
        /// CustomBridge and SB2BridgeShort.
        /// </summary>
        public static List<ProductGroup> SB2Accessories
        {
            // NRA stays in this backrest group, which it shares with SB1. SB2T and SB3T drop it,
            // so NRA is offered only for SB1 and SB2.
            get
            {
                // Worked example with AccessoriesToNotShow: the riser group keeps only SC, and the
                // bridge group is left empty because both of its codes are in that list. The
                // backrest group loses SPH and keeps TBR, PBC and NRA.
                return new List<ProductGroup>
                {
                    new ProductGroup("Seat Overlays to Close Off Opening", new List<Product>
                    {
                        new Product{Name = "Cushion Overlay for Standard PU Open Front Cushions Only", Code = chairAccessory.SCO, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Cushions SCSF1-3, SCSF1-3 H, SCCF1-3", Code = chairAccessory.SCOC, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Petite Cushions SCSF1-3 P or SCP1", Code = chairAccessory.SCOP , Image = "scop"},
                    }),
                    new ProductGroup("Petite Options - Fitting SB2", new List<Product>
                    {
                        new Product{ Name = "Petite Buddy P1 Adapter Kit, 300mm, 12 Inch Wide. Note Footrest has to remain as original", Code = chairAccessory.P1, Image = "p1accessory"},
                        new Product{ Name = "Petite Buddy P2 Adapter Kit, 400mm, 16 Inch Wide. Note Footrest has to remain as original", Code = chairAccessory.P2, Image = "p2accessory"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Smallest 05 Petite Opening",Code = chairAccessory.SCSFOPENSP, Image = "scsf05p", ExtraInfo = "Aperture 120mm (4.5\"), Slot 65mm (2.5\") Tailbone 100mm (4\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENHOP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, PU Foam, Small P1 Petite Opening, Standard Issue with P1 Kit", Code = chairAccessory.SCP1, Image = "scp1", ExtraInfo = "Aperture 145mm (5.5\") Slot 72mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, PU Foam, Medium P2 Petite Opening, Standard Issue with P2 Kit", Code = chairAccessory.SCP2, Image = "scp2", ExtraInfo = "Aperture 145mm (5.5\") Slot 72mm (3\"), Tailbone 155mm (6\")"},
                        new Product{ Name = "Petite Arms - Width Between Arms Reduced to 300mm, 12 inch (P1 Equivalent), Std with P1", Code = chairAccessory.AP1, Image = "ap1"},
                        new Product{ Name = "Petite Arms - Width Between Arms Reduced to 415mm, 16 inch (P2 Equivalent), Std with P2", Code = chairAccessory.AP2, Image = "ap2"},
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom"},
                    }),
                    new ProductGroup("Adult Options - Fitting SB2", new List<Product>
                    {
                        new Product{ Name = "Cushion Open Front Soft Foam, Standard Dimensions", Code = chairAccessory.SCSFOPEN, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, Standard Dimensions", Code = chairAccessory.SCSFOPENHS, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Closed Front Soft Foam", Code = chairAccessory.SCCFOPEN, Image = "sccf", ExtraInfo = "Aperture 190mm (7.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("XL Options - Fitting SB2", new List<Product>
                    {
                        new Product{Name = "Cushion Open Front Soft Foam, with XL 22\" Dimensions", Code = chairAccessory.SCSFOPENXL, Image = "scsfxl" , ExtraInfo = "Aperture 180mm (7\"), Slot 100mm (4\"), Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, with XL 22\" Dimensions", Code = chairAccessory.SCSFOPENHSXL, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 100mm (4\"), Tailbone 90mm (3.5\")"},
                        new Product{ Name = "XL Arms - Width Between Arms Increased to 560mm, 22 inch", Code = chairAccessory.AXL, Image = "axl"},
                    }),
                    new ProductGroup("Back Rest & Neck Rest - Fitting SB2", new List<Product>
                    {
                        new Product{ Name = "Backrest - Tensioned Fabric", Code = chairAccessory.TBR, Image = "tbr"},
                        new Product{ Name = "Backrest - Padded Foam (incl mounting brackets, screws, holes may need to be drilled", Code = chairAccessory.PBC, Image = "pbc", ExtraInfo = "Cannot be used with Petite P1 or P2"},
                        new Product{ Name = "Neckrest Accessory for SB1, SB2 (Comes standard on SB2T, SB3T)", Code = chairAccessory.NRA, Image = "nra"},
                        new Product{ Name = "Straight Push Handle", Code = chairAccessory.SPH, Image = "sph"},
                    }),
                    new ProductGroup("User Supports - Fitting SB2", new List<Product>
                    {
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom" },
                    }),
                    new ProductGroup("Height Risers / Suction Feet - Fits SB2", new List<Product>
                    { 
                        new Product{ Name = "Rolling Chair Height Extension Tubes (pair), Gives 100mm, 4 inch Above Standard", Code = chairAccessory.SB2TRollExtender24, Image = "rbe" },
                        new Product{ Name = "Rolling Chair Height Extension Tubes (pair), Gives 175mm, 7 inch Above Standard", Code = chairAccessory.SB2TRollExtender27, Image = "rbe" },
                        new Product{ Name = "Tub Base Height Extension Tubes (pair)", Code = chairAccessory.SBTubeExtender24, Image = "tbe" },
                        new Product{ Name = "Suction Cup Feet (set of 4)", Code = chairAccessory.SC, Image = "suctioncupfeet" },
                    }),
                    new ProductGroup("Custom Parts & Bridge Accessories for SB2", new List<Product>
                    {
                        new Product{Name = "Custom Size Bridge", Code = chairAccessory.CustomBridge, Image = "cb" , ExtraInfo = "- Made to order"},
                        new Product{Name = "Bridge - Shorter 200mm (8 inch) for SB2, SB2T", Code = chairAccessory.SB2BridgeShort, Image = "brsb2"},
                    }),
                };
            }
        }


        /// <summary>
        /// The SB2T catalogue has nine groups. Compared with SB2, its petite group adds PBF, giving
        /// thirteen entries instead of twelve. Its backrest group omits NRA. It also adds a
        /// footrests group holding FFP18 between user supports and the risers. The riser and bridge
        /// groups hold the same products as SB2's, under SB2T titles.
        /// </summary>
        public static List<ProductGroup> SB2TAccessories
        {
            // Because the footrests group sits seventh, the riser and bridge groups move to eighth
            // and ninth. Code that picks a group by position rather than by title would get a
            // different group here than in SB2.
            get
            {
                // PBF is the only petite product here that SB1 and SB2 lack. It is in
                // AccessoriesToNotShowFromUserMeasurements, so that filter drops it along with the
                // P1 and P2 kits and the petite arms.
                return new List<ProductGroup>
                {
                    new ProductGroup("Seat Overlays to Close Off Opening", new List<Product>
                    {
                        new Product{Name = "Cushion Overlay for Standard PU Open Front Cushions Only", Code = chairAccessory.SCO, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Cushions SCSF1-3, SCSF1-3 H, SCCF1-3", Code = chairAccessory.SCOC, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Petite Cushions SCSF1-3 P or SCP1", Code = chairAccessory.SCOP , Image = "scop"},
                    }),
                    new ProductGroup("Petite Options - Fitting SB2T", new List<Product>
                    {
                        new Product{ Name = "Petite Buddy P1 Adapter Kit, 300mm, 12 Inch Wide. Note Footrest has to remain as original", Code = chairAccessory.P1, Image = "p1accessory"},
                        new Product{ Name = "Petite Buddy P2 Adapter Kit, 400mm, 16 Inch Wide. Note Footrest has to remain as original", Code = chairAccessory.P2, Image = "p2accessory"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Smallest 05 Petite Opening",Code = chairAccessory.SCSFOPENSP, Image = "scsf05p", ExtraInfo = "Aperture 120mm (4.5\"), Slot 65mm (2.5\") Tailbone 100mm (4\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENHOP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, PU Foam, Small P1 Petite Opening, Standard Issue with P1 Kit", Code = chairAccessory.SCP1, Image = "scp1", ExtraInfo = "Aperture 145mm (5.5\") Slot 72mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, PU Foam, Medium P2 Petite Opening, Standard Issue with P2 Kit", Code = chairAccessory.SCP2, Image = "scp2", ExtraInfo = "Aperture 145mm (5.5\") Slot 72mm (3\"), Tailbone 155mm (6\")"},
                        new Product{ Name = "Petite Footrests to Shorten Politeal Leg Support, Fits SB2T, SB3T, But Standard With P1-P2", Code = chairAccessory.PBF, Image = "pbf"},
                        new Product{ Name = "Petite Arms - Width Between Arms Reduced to 300mm, 12 inch (P1 Equivalent), Std with P1", Code = chairAccessory.AP1, Image = "ap1"},
                        new Product{ Name = "Petite Arms - Width Between Arms Reduced to 415mm, 16 inch (P2 Equivalent), Std with P2", Code = chairAccessory.AP2, Image = "ap2"},
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom"},
                    }),
                    new ProductGroup("Adult Options - Fitting SB2T", new List<Product>
                    {
                        new Product{ Name = "Cushion Open Front Soft Foam, Standard Dimensions", Code = chairAccessory.SCSFOPEN, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, Standard Dimensions", Code = chairAccessory.SCSFOPENHS, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Closed Front Soft Foam", Code = chairAccessory.SCCFOPEN, Image = "sccf", ExtraInfo = "Aperture 190mm (7.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("XL Options - Fitting SB2T", new List<Product>
                    {
                        new Product{Name = "Cushion Open Front Soft Foam, with XL 22\" Dimensions", Code = chairAccessory.SCSFOPENXL, Image = "scsfxl" , ExtraInfo = "Aperture 180mm (7\"), Slot 100mm (4\"), Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, with XL 22\" Dimensions", Code = chairAccessory.SCSFOPENHSXL, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 100mm (4\"), Tailbone 90mm (3.5\")"},
                        new Product{ Name = "XL Arms - Width Between Arms Increased to 560mm, 22 inch", Code = chairAccessory.AXL, Image = "axl"},
                    }),
                    new ProductGroup("Back Rest & Neck Rest - Fitting SB2T", new List<Product>
                    {
                        new Product{ Name = "Backrest - Tensioned Fabric", Code = chairAccessory.TBR, Image = "tbr"},
                        new Product{ Name = "Backrest - Padded Foam (incl mounting brackets, screws, holes may need to be drilled", Code = chairAccessory.PBC, Image = "pbc", ExtraInfo = "Cannot be used with Petite P1 or P2"},
                        new Product{ Name = "Straight Push Handle", Code = chairAccessory.SPH, Image = "sph"},
                    }),
                    new ProductGroup("User Supports - Fitting SB2T", new List<Product>
                    {
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom" },
                    }),
                    new ProductGroup("Footrests and Footplate - Fitting SB2T", new List<Product>
                    {
                        new Product{ Name = "Full Width Flat Tray Footrest Clips Over Single Footrests to Secure in Place", Code = chairAccessory.FFP18, Image = "ffp"},
                    }),
                    new ProductGroup("Height Risers / Suction Feet - Fits SB2T", new List<Product>
                    {
                        new Product{ Name = "Rolling Chair Height Extension Tubes (pair), Gives 100mm, 4 inch Above Standard", Code = chairAccessory.SB2TRollExtender24, Image = "rbe" },
                        new Product{ Name = "Rolling Chair Height Extension Tubes (pair), Gives 175mm, 7 inch Above Standard", Code = chairAccessory.SB2TRollExtender27, Image = "rbe" },
                        new Product{ Name = "Tub Base Height Extension Tubes (pair)", Code = chairAccessory.SBTubeExtender24, Image = "tbe" },
                        new Product{ Name = "Suction Cup Feet (set of 4)", Code = chairAccessory.SC, Image = "suctioncupfeet" },
                    }),
                    new ProductGroup("Custom Parts & Bridge Accessories for SB2T", new List<Product>
                    {
                        new Product{Name = "Custom Size Bridge", Code = chairAccessory.CustomBridge, Image = "cb" , ExtraInfo = "- Made to order"},
                        new Product{Name = "Bridge - Shorter 200mm (8 inch) for SB2, SB2T", Code = chairAccessory.SB2BridgeShort, Image = "brsb2"},
                    }),
                };
            }
        }

        /// <summary>
        /// The SB3T catalogue has seven groups, matching the first seven of SB2T product for
        /// product under SB3T titles, with no riser or bridge group. Of the twelve
        /// AccessoriesToNotShow codes, only SPH appears here, in the backrest group.
        /// </summary>
        public static List<ProductGroup> SB3TAccessories
        {
            // Its footrests group holds the same FFP18 entry as SB2T, SB6c, SB6w and SB7e. A
            // change to that product's text has to be repeated in each of those getters.
            get
            {
                // Worked example with all three exclusion lists (not show, user measurements,
                // narrow door): the backrest group is emptied, since TBR and PBC come from the
                // measurements list and SPH from the not-show list. The XL group is emptied, the
                // user supports group keeps POM, and the petite group keeps four cushions and POM.
                return new List<ProductGroup>
                {
                    new ProductGroup("Seat Overlays to Close Off Opening", new List<Product>
                    {
                        new Product{Name = "Cushion Overlay for Standard PU Open Front Cushions Only", Code = chairAccessory.SCO, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Cushions SCSF1-3, SCSF1-3 H, SCCF1-3", Code = chairAccessory.SCOC, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Petite Cushions SCSF1-3 P or SCP1", Code = chairAccessory.SCOP , Image = "scop"},
                    }),
                    new ProductGroup("Petite Options - Fitting SB3T", new List<Product>
                    {
                        new Product{ Name = "Petite Buddy P1 Adapter Kit, 300mm, 12 Inch Wide. Note Footrest has to remain as original", Code = chairAccessory.P1, Image = "p1accessory"},
                        new Product{ Name = "Petite Buddy P2 Adapter Kit, 400mm, 16 Inch Wide. Note Footrest has to remain as original", Code = chairAccessory.P2, Image = "p2accessory"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Smallest 05 Petite Opening",Code = chairAccessory.SCSFOPENSP, Image = "scsf05p", ExtraInfo = "Aperture 120mm (4.5\"), Slot 65mm (2.5\") Tailbone 100mm (4\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENHOP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, PU Foam, Small P1 Petite Opening, Standard Issue with P1 Kit", Code = chairAccessory.SCP1, Image = "scp1", ExtraInfo = "Aperture 145mm (5.5\") Slot 72mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, PU Foam, Medium P2 Petite Opening, Standard Issue with P2 Kit", Code = chairAccessory.SCP2, Image = "scp2", ExtraInfo = "Aperture 145mm (5.5\") Slot 72mm (3\"), Tailbone 155mm (6\")"},
                        new Product{ Name = "Petite Footrests to Shorten Politeal Leg Support, Fits SB2T, SB3T, But Standard With P1-P2", Code = chairAccessory.PBF, Image = "pbf"},
                        new Product{ Name = "Petite Arms - Width Between Arms Reduced to 300mm, 12 inch (P1 Equivalent), Std with P1", Code = chairAccessory.AP1, Image = "ap1"},
                        new Product{ Name = "Petite Arms - Width Between Arms Reduced to 415mm, 16 inch (P2 Equivalent), Std with P2", Code = chairAccessory.AP2, Image = "ap2"},
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom"},
                    }),
                    new ProductGroup("Adult Options - Fitting SB3T", new List<Product>
                    {
                        new Product{ Name = "Cushion Open Front Soft Foam, Standard Dimensions", Code = chairAccessory.SCSFOPEN, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, Standard Dimensions", Code = chairAccessory.SCSFOPENHS, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Closed Front Soft Foam", Code = chairAccessory.SCCFOPEN, Image = "sccf", ExtraInfo = "Aperture 190mm (7.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("XL Options - Fitting SB3T", new List<Product>
                    {
                        new Product{Name = "Cushion Open Front Soft Foam, with XL 22\" Dimensions", Code = chairAccessory.SCSFOPENXL, Image = "scsfxl" , ExtraInfo = "Aperture 180mm (7\"), Slot 100mm (4\"), Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, with XL 22\" Dimensions", Code = chairAccessory.SCSFOPENHSXL, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 100mm (4\"), Tailbone 90mm (3.5\")"},
                        new Product{ Name = "XL Arms - Width Between Arms Increased to 560mm, 22 inch", Code = chairAccessory.AXL, Image = "axl"},
                    }),
                    new ProductGroup("Back Rest & Neck Rest - Fitting SB3T", new List<Product>
                    {
                        new Product{ Name = "Backrest - Tensioned Fabric", Code = chairAccessory.TBR, Image = "tbr"},
                        new Product{ Name = "Backrest - Padded Foam (incl mounting brackets, screws, holes may need to be drilled", Code = chairAccessory.PBC, Image = "pbc", ExtraInfo = "Cannot be used with Petite P1 or P2"},
                        new Product{ Name = "Straight Push Handle", Code = chairAccessory.SPH, Image = "sph"},
                    }),
                    new ProductGroup("User Supports - Fitting SB3T", new List<Product>
                    {
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom" },
                    }),
                    new ProductGroup("Footrests and Footplate - Fitting SB3T", new List<Product>
                    {
                        new Product{ Name = "Full Width Flat Tray Footrest Clips Over Single Footrests to Secure in Place", Code = chairAccessory.FFP18, Image = "ffp"},
                    }),
                };
            }
        }


        //Non SB1 Non SB2 Chairs

        public static List<ProductGroup> SB6CAccessories
        {
            // The SB6c catalogue has six groups: two overlays with no SCO, two petite cushions and
            // three adult cushions using their own SB6 codes, a backrest group with TBR, PBC and
            // SPH6, the FFP18 footrest, and the larger caster set SB6c125CW. Of all the codes
            // here, only TBR and PBC appear in any of the code lists above, both in the
            // measurements list.
            get
            {
                // SCOC and SCOP are the same codes used in the SB1 family catalogues, but the Name
                // text here describes SB6 cushions. Looking a name up by code alone would give
                // different text depending on which catalogue was searched first. The PBC entry
                // here has no ExtraInfo, unlike the SB1 family's.
                return new List<ProductGroup>
                {
                    new ProductGroup("Seat Overlays to Close Off Opening", new List<Product>
                    {
                        new Product{Name = "Cushion Overlay for SB6 Standard Cushion & SCSF-6, SCSF-6H, SCCF-6", Code = chairAccessory.SCOC, Image = "sco"},
                       new Product{Name = "Cushion Overlay for Cushion SCSF-6 P, SCSF-6 PH", Code = chairAccessory.SCOP , Image = "scop"},
                    }),
                    new ProductGroup("Petite Options - Fitting SB6c", new List<Product>
                    {
                       new Product{ Name = "Cushion Open Front, Soft Foam, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENPP6, Image = "scsf",ExtraInfo="Aperture 145mm (5.75\") Slot 65mm (2.5\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENPHP6, Image = "scsf", ExtraInfo = "Aperture 145mm (5.75\") Slot 65mm (2.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("Adult Options - Fitting SB6c", new List<Product>
                    {
                        new Product{Name = "Cushion Closed Front, Soft Foam", Code = chairAccessory.SCCFOPENP6, Image = "sccf", ExtraInfo = "Aperture 190mm (7.5\") Tailbone 90mm (3.5\")"},

                         new Product{ Name = "Cushion Open Front, Soft Foam, Standard Dimensions", Code = chairAccessory.SCSFOPEN6, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (4.5\") Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec Skin, Standard Dimensions", Code = chairAccessory.SCSFOPENHOPP6, Image = "scsf",ExtraInfo = "Aperture 180mm (7\") Slot 120mm (4.5\") Tailbone 95mm (3.5\")"},
                    }),
                    new ProductGroup("Back Rest & Neck Rest - Fitting SB6c", new List<Product>
                    {
                        new Product{ Name = "Backrest - Tensioned Fabric", Code = chairAccessory.TBR, Image = "tbr"},
                        new Product{ Name = "Backrest - Padded Foam (incl mounting brackets, screws, holes may need to be drilled", Code = chairAccessory.PBC, Image = "pbc"},
                        new Product{ Name = "Straight Push Handle for SB6c, SB6w", Code = chairAccessory.SPH6, Image = "sph"},
                    }),
                       new ProductGroup("Footrests and Footplate - Fitting SB6c", new List<Product>
                    {
                        new Product{ Name = "Full Width Flat Tray Footrest Clips Over Single Footrests to Secure in Place", Code = chairAccessory.FFP18, Image = "ffp"},
                    }),
                    new ProductGroup("Larger Caster Wheels - Fitting SB6c", new List<Product>
                    {
                       new Product{ Name = "Larger 125mm (5\") Caster Wheels Fitted to Leg Tubes, sold as a set of 4 (2 Front, 2 Rear)", Code = chairAccessory.SB6c125CW, Image = "sb6c125"},
                    }),
                };
            }
        }

        /// <summary>
        /// The SB6w catalogue has the same first five groups as SB6c, under titles ending in SB6w,
        /// and no caster group. The larger caster set is offered for SB6c, SB6c-22 and SB6c-26 but
        /// not here.
        /// </summary>
        public static List<ProductGroup> SB6WAccessories
        {
            // Only one blank line inside the adult group differs from SB6c; the products match
            // entry for entry. A change to a shared SB6 product has to be made in both getters.
            get
            {
                // The petite group reuses the image key "scsf" for both of its cushions. The SB1
                // family's petite cushions use "scsfp" or "scsf05p", so images here do not tell
                // petite and standard SB6 cushions apart.
                return new List<ProductGroup>
                {
                    new ProductGroup("Seat Overlays to Close Off Opening", new List<Product>
                    {
                        new Product{Name = "Cushion Overlay for SB6 Standard Cushion & SCSF-6, SCSF-6H, SCCF-6", Code = chairAccessory.SCOC, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Cushion SCSF-6 P, SCSF-6 PH", Code = chairAccessory.SCOP , Image = "scop"},
                    }),
                    new ProductGroup("Petite Options - Fitting SB6w", new List<Product>
                    {
                       new Product{ Name = "Cushion Open Front, Soft Foam, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENPP6, Image = "scsf",ExtraInfo="Aperture 145mm (5.75\") Slot 65mm (2.5\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENPHP6, Image = "scsf", ExtraInfo = "Aperture 145mm (5.75\") Slot 65mm (2.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("Adult Options - Fitting SB6w", new List<Product>
                    {
                        new Product{Name = "Cushion Closed Front, Soft Foam", Code = chairAccessory.SCCFOPENP6, Image = "sccf", ExtraInfo = "Aperture 190mm (7.5\") Tailbone 90mm (3.5\")"},
                         new Product{ Name = "Cushion Open Front, Soft Foam, Standard Dimensions", Code = chairAccessory.SCSFOPEN6, Image = "scsf", ExtraInfo = "Aperture 180mm (7\") Slot 120mm (4.5\") Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec Skin, Standard Dimensions", Code = chairAccessory.SCSFOPENHOPP6, Image = "scsf",ExtraInfo = "Aperture 180mm (7\") Slot 120mm (4.5\") Tailbone 95mm (3.5\")"},
                    }),
                    new ProductGroup("Back Rest & Neck Rest - Fitting SB6w", new List<Product>
                    {
                        new Product{ Name = "Backrest - Tensioned Fabric", Code = chairAccessory.TBR, Image = "tbr"},
                        new Product{ Name = "Backrest - Padded Foam (incl mounting brackets, screws, holes may need to be drilled", Code = chairAccessory.PBC, Image = "pbc"},
                        new Product{ Name = "Straight Push Handle for SB6c, SB6w", Code = chairAccessory.SPH6, Image = "sph"},
                    }),
                       new ProductGroup("Footrests and Footplate - Fitting SB6w", new List<Product>
                    {
                        new Product{ Name = "Full Width Flat Tray Footrest Clips Over Single Footrests to Secure in Place", Code = chairAccessory.FFP18, Image = "ffp"},
                    }),
                };
            }
        }

        /// <summary>
        /// The SB6c-22 catalogue has four groups of one product each: the high spec XL cushion
        /// SCSFOPENHOP22, the fabric backrest TBR22, the footrest FFP22 and the shared caster set.
        /// It has no overlay group. None of these codes are in any of the code lists above, so
        /// filtering by those lists leaves this catalogue unchanged.
        /// </summary>
        public static List<ProductGroup> SB6C22Accessories
        {
            // The caster entry uses the same SB6c125CW code and text as SB6c. Flattening the SB6c
            // and SB6c-22 catalogues together yields that code twice.
            get
            {
                // The first group's title "XL Cushions High Spec" is reused word for word by
                // SB6c-26, whose cushion is the 26 inch one. Group titles are not unique across
                // catalogues and cannot identify a chair on their own.
                return new List<ProductGroup>
                {
                    new ProductGroup("XL Cushions High Spec", new List<Product>
                    {
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, XL 22\" Opening", Code = chairAccessory.SCSFOPENHOP22, Image = "scsfxl", ExtraInfo = "Aperture 180mm (7\") Slot 100mm (4\") Tailbone 90mm (3.5\")" },
                    }),

                    new ProductGroup("Back Rest & Neck Rest - Fitting SB6c-22", new List<Product>
                    {
                        new Product{ Name = "Backrest - Tensioned Fabric", Code = chairAccessory.TBR22, Image = "tbr"},
                    }),
                       new ProductGroup("Footrests and Footplate - Fitting SB6c-22", new List<Product>
                    {
                       new Product{ Name = "Full Width Flat Tray Footrest Clips Over Single Footrests to Secure in Place", Code = chairAccessory.FFP22, Image = "ffp"},
                    }),
                    new ProductGroup("Larger Caster Wheels - Fitting SB6c-22", new List<Product>
                    {
                       new Product{ Name = "Larger 125mm (5\") Caster Wheels Fitted to Leg Tubes, sold as a set of 4 (2 Front, 2 Rear)", Code = chairAccessory.SB6c125CW, Image = "sb6c125"},

                    }),
                };
            }
        }

        /// <summary>
        /// The SB6c-26 catalogue mirrors SB6c-22 group for group, with SCSFOPENHOP26, TBR26 and
        /// FFP26 in place of the 22 codes and the same caster set. Its cushion's ExtraInfo gives
        /// the same aperture, slot and tailbone figures as the 22 size.
        /// </summary>
        public static List<ProductGroup> SB6C26Accessories
        {
            // As with SB6c-22, there is no overlay or petite group. Any overlay filtering or
            // petite handling does nothing here.
            get
            {
                // The image keys "scsfxl", "tbr", "ffp" and "sb6c125" are the same as in SB6c-22,
                // so only the Code separates the two sizes. A Name search would also need the 22
                // or 26 text.
                return new List<ProductGroup>
                {
                    new ProductGroup("XL Cushions High Spec", new List<Product>
                    {
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, XXL 26\" Opening", Code = chairAccessory.SCSFOPENHOP26, Image = "scsfxl", ExtraInfo = "Aperture 180mm (7\") Slot 100mm (4\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("Back Rest & Neck Rest - Fitting SB6c-26", new List<Product>
                    {
                        new Product{ Name = "Backrest - Tensioned Fabric", Code = chairAccessory.TBR26, Image = "tbr"},
                    }),
                       new ProductGroup("Footrests and Footplate - Fitting SB6c-26", new List<Product>
                    {
                       new Product{ Name = "Full Width Flat Tray Footrest Clips Over Single Footrests to Secure in Place", Code = chairAccessory.FFP26, Image = "ffp"},
                    }),
                       new ProductGroup("Larger Caster Wheels - Fitting SB6c-26", new List<Product>
                    {
                       new Product{ Name = "Larger 125mm (5\") Caster Wheels Fitted to Leg Tubes, sold as a set of 4 (2 Front, 2 Rear)", Code = chairAccessory.SB6c125CW, Image = "sb6c125"},

                    }),
                };
            }
        }

        /// <summary>
        /// The SB7e catalogue has three groups of one product each: the SCOC overlay, the closed
        /// front cushion SCCFSB7E and the FFP18 footrest. None of these codes are in any of the
        /// code lists above, so every filter leaves this catalogue unchanged.
        /// </summary>
        public static List<ProductGroup> SB7EAccessories
        {
            // The first group's initializer has a space before its comma and a blank line after
            // its product. Neither affects the list built.
            get
            {
                // SCOC appears here with a third Name text, "Cushion Overlay for Standard Open
                // Front Cushion", differing from both the SB1 family and SB6 wording for the same
                // code.
                return new List<ProductGroup>
                {

                    new ProductGroup("Seat Overlays to Close Off Opening" , new List<Product>
                    {
                        new Product{ Name = "Cushion Overlay for Standard Open Front Cushion", Code = chairAccessory.SCOC, Image = "sco"},

                    }),
                    new ProductGroup("Adult Options - Fitting SB7e", new List<Product>
                    {
                        new Product{Name = "Cushion - Closed Front, Soft Foam", Code = chairAccessory.SCCFSB7E, Image = "sccf", ExtraInfo="Aperture 170mm (6.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("Footrests and Footplate - Fitting SB7e", new List<Product>
                    {
                        new Product{ Name = "Full Width Flat Tray Footrest Clips Over Single Footrests to Secure in Place", Code = chairAccessory.FFP18, Image = "ffp"},
                    }),
                };
            }
        }

        /// <summary>
        /// The P1 catalogue has two groups. The first, titled as seat overlays, holds two overlays
        /// followed by seven cushions: SCSFOPENSP, SCSFOPENP, SCSFOPENHOP, SCP2, SCSFOPEN,
        /// SCSFOPENHS and SCCFOPEN. Code that groups by title will show those cushions under the
        /// overlay heading. The second group holds LAT, LATBELT and POM, with a note on POM about
        /// petite cushions.
        /// </summary>
        public static List<ProductGroup> P1Accessories
        {
            // This catalogue lists SCP2 but not SCP1, while P2Accessories lists SCP1 but not SCP2.
            // The SCP2 Name text here adds that there is no overlay for P2.
            get
            {
                // Worked example with AccessoriesToNotShowFromUserMeasurements: the first group
                // loses only SCP2 and keeps eight products. The second group loses LAT and LATBELT
                // and keeps POM. None of the other three code lists match anything here.
                return new List<ProductGroup>
                {
                    new ProductGroup("Seat Overlays to Close Off Opening", new List<Product>
                    {
                        new Product{Name = "Cushion Overlay for SCSF1-3, SCSF1-3 H, SCCF1-3", Code = chairAccessory.SCOC, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Petite Cushions SCSF1-3 P, SCSF1-3 PH or SCP1", Code = chairAccessory.SCOP, Image = "scop"},                      
                        new Product{ Name = "Cushion Open Front, Soft Foam, Smallest 05 Petite Opening", Code = chairAccessory.SCSFOPENSP, Image = "scsf05p", ExtraInfo="Aperture 120mm (4.5\"), Slot 65mm (2.5\") Tailbone 100mm (4\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENP, Image = "scsfp",ExtraInfo="Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENHOP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front PU Foam, Medium P2 Petite Opening (No overlay for P2)", Code = chairAccessory.SCP2, Image = "scp2", ExtraInfo="Aperture 145mm (5.5\") Slot 72mm (3\"), Tailbone 155mm (6\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, Standard Dimensions", Code = chairAccessory.SCSFOPEN, Image = "scsf", ExtraInfo="Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, Standard Dimensions", Code = chairAccessory.SCSFOPENHS, Image = "scsf",ExtraInfo="Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Closed Front Soft Foam", Code = chairAccessory.SCCFOPEN, Image = "sccf", ExtraInfo="Aperture 190mm (7.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("User Supports - Fitting P1", new List<Product>
                    {                        
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits SB1, SB2, SB2T and SB3T chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom", ExtraInfo = "The Pee Guard can work with Petite Cushions but the cushion opening slot is narrower than the Pee Guard, giving some distortion to the guard."},

                    }),
                    
                };
            }
        }

        /// <summary>
        /// The P2 catalogue has three groups. The first is a one-entry "Seat Overlays" group whose
        /// Name is a message and whose Code is the literal "Not Available", not a chairAccessory
        /// value. Next comes the overlay and cushion group, with SCP1 where P1 has SCP2, then the
        /// same user supports group as P1 under a P2 title.
        /// </summary>
        public static List<ProductGroup> P2Accessories
        {
            // No code list in this class contains "Not Available", so every filter keeps that
            // entry. A caller that turns codes into orders or selections must recognise this
            // literal Code itself.
            get
            {
                // The message entry uses the image key "scsf", the same one used by the standard
                // open front cushions. Image alone cannot mark it as a message rather than a
                // product. Filtering by AccessoriesToNotShowFromUserMeasurements removes SCP1 from
                // the second group and LAT and LATBELT from the third.
                return new List<ProductGroup>
                {
                    new ProductGroup("Seat Overlays",new List<Product>
                    {
                        new Product{Name = "There is no overlay cushion available for P2 size.", Code = "Not Available", Image = "scsf"},
                    }),
                    new ProductGroup("Seat Overlays to Close Off Opening", new List<Product>
                    {
                        new Product{Name = "Cushion Overlay for SCSF1-3, SCSF1-3 H, SCCF1-3", Code = chairAccessory.SCOC, Image = "sco"},
                        new Product{Name = "Cushion Overlay for Petite Cushions SCSF1-3 P, SCSF1-3 PH or SCP1", Code = chairAccessory.SCOP, Image = "scop"},                      
                        new Product{ Name = "Cushion Open Front, Soft Foam, Smallest 05 Petite Opening", Code = chairAccessory.SCSFOPENSP, Image = "scsf05p", ExtraInfo="Aperture 120mm (4.5\"), Slot 65mm (2.5\") Tailbone 100mm (4\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENP, Image = "scsfp",ExtraInfo="Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front, Soft Foam, High Spec PU Skin, Small P1 Petite Opening", Code = chairAccessory.SCSFOPENHOP, Image = "scsfp", ExtraInfo = "Aperture 145mm (5.5\") Slot 65mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front PU Foam, Small P1 Opening", Code = chairAccessory.SCP1, Image = "scp1", ExtraInfo="Aperture 145mm (5.5\") Slot 72mm (3\") Tailbone 90mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, Standard Dimensions", Code = chairAccessory.SCSFOPEN, Image = "scsf", ExtraInfo="Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Open Front Soft Foam, High Spec Skin, Standard Dimensions", Code = chairAccessory.SCSFOPENHS, Image = "scsf",ExtraInfo="Aperture 180mm (7\") Slot 120mm (5\"), Tailbone 95mm (3.5\")"},
                        new Product{ Name = "Cushion Closed Front Soft Foam", Code = chairAccessory.SCCFOPEN, Image = "sccf", ExtraInfo="Aperture 190mm (7.5\") Tailbone 90mm (3.5\")"},
                    }),
                    new ProductGroup("User Supports - Fitting P2", new List<Product>
                    {
                        new Product{ Name = "Laterals (sold as pair)", Code = chairAccessory.LAT, Image = "latsb"},
                        new Product{ Name = "Laterals Belt, Fits from LAT to LAT across the front", Code = chairAccessory.LATBELT, Image = "latbelt"},
                        new Product{ Name = "Pee Guard (fits SB1, SB2, SB2T and SB3T chairs that have a serial number dated higher than (11) 01 04 24)", Code = chairAccessory.POM, Image = "pgpom", ExtraInfo = "The Pee Guard can work with Petite Cushions but the cushion opening slot is narrower than the Pee Guard, giving some distortion to the guard."},

                    }),
                };
            }
        }
    }
}
