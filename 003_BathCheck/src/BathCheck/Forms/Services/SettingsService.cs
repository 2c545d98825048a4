/*
 * Keeps the app's settings and measurements as individual key/value entries in Xamarin.Essentials
 * Preferences, which persist across app launches. Each property reads or writes its own entry
 * directly: nothing is cached, and the class has no fields. Each key is the property's own name,
 * taken through nameof. Instances therefore share all values through the same store, and a write
 * through one instance is seen at once by every other. When a key has never been written, doubles
 * read as -1.0, flags as false and photo and origin strings as the empty string.
 */
using Xamarin.Essentials;
using BathCheck.Services;

namespace BathCheck.Forms.Services
{
    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// Typical property: the key is "HipWidth", the get reads it and the set writes it
        /// immediately. Renaming the property changes its key, so any value saved under the old
        /// name would no longer be found.
        /// </summary>
        public double HipWidth
        {
            get
            {
                // Before any write this returns -1.0. A stored 0.0 is returned as 0.0, so the two
                // cases stay distinct.
                return Preferences.Get(nameof(HipWidth), -1.0D);
            }
            set
            {
                // The value is stored exactly as given. No range or sign check happens here, so a
                // negative or zero value is persisted as is.
                Preferences.Set(nameof(HipWidth), value);
            }
        }
        /// <summary>
        /// Reads -1.0 until first written, like every other double in this class. No double here is
        /// computed from another; each is only what was last stored under its own key.
        /// </summary>
        public double LowerLegLength
        {
            get
            {
                return Preferences.Get(nameof(LowerLegLength), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(LowerLegLength), value);
            }
        }
        public double SeatDepth
        {
            get
            {
                return Preferences.Get(nameof(SeatDepth), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(SeatDepth), value);
            }
        }
        /// <summary>
        /// Only the flag itself is stored. The measurement doubles are never converted when it
        /// changes, so code reading them must apply whatever unit this flag indicates.
        /// </summary>
        public bool IsImperial
        {
            get
            {
                return Preferences.Get(nameof(IsImperial), false);
            }
            set
            {
                Preferences.Set(nameof(IsImperial), value);
            }
        }
        /// <summary>
        /// Photo strings come in numbered slots, each under its own key: ShowerPhoto0 to 2 and
        /// BathPhoto0 to 2. An unset slot reads as the empty string, and setting one slot leaves
        /// the others unchanged.
        /// </summary>
        public string ShowerPhoto0
        {
            get
            {
                return Preferences.Get(nameof(ShowerPhoto0), "");
            }
            set
            {
                Preferences.Set(nameof(ShowerPhoto0), value);
            }
        }
        public string ShowerPhoto1
        {
            get
            {
                return Preferences.Get(nameof(ShowerPhoto1), "");
            }
            set
            {
                Preferences.Set(nameof(ShowerPhoto1), value);
            }
        }
        public string ShowerPhoto2
        {
            get
            {
                return Preferences.Get(nameof(ShowerPhoto2), "");
            }
            set
            {
                Preferences.Set(nameof(ShowerPhoto2), value);
            }
        }
        /// <summary>
        /// Bath photo slots are stored separately from the shower slots above, so the two sets
        /// never overwrite each other.
        /// </summary>
        public string BathPhoto0
        {
            get
            {
                return Preferences.Get(nameof(BathPhoto0), "");
            }
            set
            {
                Preferences.Set(nameof(BathPhoto0), value);
            }
        }
        public string BathPhoto1
        {
            get
            {
                return Preferences.Get(nameof(BathPhoto1), "");
            }
            set
            {
                Preferences.Set(nameof(BathPhoto1), value);
            }
        }
        public string BathPhoto2
        {
            get
            {
                return Preferences.Get(nameof(BathPhoto2), "");
            }
            set
            {
                Preferences.Set(nameof(BathPhoto2), value);
            }
        }
        /// <summary>
        /// Two separate string entries, Origin0 and Origin1. Each reads as the empty string until
        /// it is written.
        /// </summary>
        public string Origin0
        {
            get
            {
                return Preferences.Get(nameof(Origin0), "");
            }
            set
            {
                Preferences.Set(nameof(Origin0), value);
            }
        }
        public string Origin1
        {
            get
            {
                return Preferences.Get(nameof(Origin1), "");
            }
            set
            {
                Preferences.Set(nameof(Origin1), value);
            }
        }

        /// <summary>
        /// This flag is stored independently of the measurement values. Writing HipWidth or the
        /// other measurements does not set it, and clearing it does not reset them. Callers must
        /// keep the flag and the values consistent themselves.
        /// </summary>
        public bool HasUserMeasurements
        {
            get
            {
                return Preferences.Get(nameof(HasUserMeasurements), false);
            }
            set
            {
                Preferences.Set(nameof(HasUserMeasurements), value);
            }
        }

        //bath 
        public double BathBathRoomEntranceWidth
        {
            // The key is "BathBathRoomEntranceWidth", which is distinct from
            // "ShowerBathRoomEntranceWidth" further down. The bath and shower sets of measurements
            // are therefore kept apart even where the names are alike.
            get
            {
                return Preferences.Get(nameof(BathBathRoomEntranceWidth), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathBathRoomEntranceWidth), value);
            }
        }
        public double BathWallDistance
        {
            get
            {
                return Preferences.Get(nameof(BathWallDistance), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathWallDistance), value);
            }
        }
        public double BathVanityDistance
        {
            get
            {
                return Preferences.Get(nameof(BathVanityDistance), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathVanityDistance), value);
            }
        }
        public double BathToiletDistance
        {
            get
            {
                return Preferences.Get(nameof(BathToiletDistance), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathToiletDistance), value);
            }
        }
        /// <summary>
        /// BathLength, BathLengthScreen and BathLengthObstructions are three independent entries.
        /// Setting one does not change or recompute the others.
        /// </summary>
        public double BathLength
        {
            get
            {
                return Preferences.Get(nameof(BathLength), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathLength), value);
            }
        }
        public double BathLengthScreen
        {
            get
            {
                return Preferences.Get(nameof(BathLengthScreen), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathLengthScreen), value);
            }
        }
        public double BathLengthObstructions
        {
            get
            {
                return Preferences.Get(nameof(BathLengthObstructions), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathLengthObstructions), value);
            }
        }
        public double BathWidth
        {
            get
            {
                return Preferences.Get(nameof(BathWidth), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathWidth), value);
            }
        }
        public double BathHeight
        {
            get
            {
                return Preferences.Get(nameof(BathHeight), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathHeight), value);
            }
        }
        public double BathDepth
        {
            get
            {
                return Preferences.Get(nameof(BathDepth), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathDepth), value);
            }
        }
        /// <summary>
        /// These toilet measurements have shower counterparts under different keys
        /// (ShowerToiletHeight and the others). Writing one set leaves the other unchanged.
        /// </summary>
        public double BathToiletHeight
        {
            get
            {
                return Preferences.Get(nameof(BathToiletHeight), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathToiletHeight), value);
            }
        }
        public double BathToiletWidthAtFloor
        {
            get
            {
                return Preferences.Get(nameof(BathToiletWidthAtFloor), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathToiletWidthAtFloor), value);
            }
        }
        public double BathToiletWidthAtRim
        {
            get
            {
                return Preferences.Get(nameof(BathToiletWidthAtRim), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(BathToiletWidthAtRim), value);
            }
        }

        /// <summary>
        /// The flags from here to SB2HasTBE24 each default to false and are stored independently.
        /// No setter in this class updates or checks any other flag, so combinations that
        /// contradict each other can be stored.
        /// </summary>
        public bool SB2THasSPH
        {
            get
            {
                return Preferences.Get(nameof(SB2THasSPH), false);
            }
            set
            {
                Preferences.Set(nameof(SB2THasSPH), value);
            }
        }
        public bool SB2HasSPH
        {
            get
            {
                return Preferences.Get(nameof(SB2HasSPH), false);
            }
            set
            {
                Preferences.Set(nameof(SB2HasSPH), value);
            }
        }
        /// <summary>
        /// The three SB2TNotValid flags are separate keys. Setting one of them true does not clear
        /// or set the other two.
        /// </summary>
        public bool SB2TNotValidForToilet
        {
            get
            {
                return Preferences.Get(nameof(SB2TNotValidForToilet), false);
            }
            set
            {
                Preferences.Set(nameof(SB2TNotValidForToilet), value);
            }
        }
        public bool SB2TNotValidFromHeight
        {
            get
            {
                return Preferences.Get(nameof(SB2TNotValidFromHeight), false);
            }
            set
            {
                Preferences.Set(nameof(SB2TNotValidFromHeight), value);
            }
        }
        public bool SB2TNotValidFromLength
        {
            get
            {
                return Preferences.Get(nameof(SB2TNotValidFromLength), false);
            }
            set
            {
                Preferences.Set(nameof(SB2TNotValidFromLength), value);
            }
        }

        /// <summary>
        /// A plain persisted flag, false until written. It is unrelated to any measurement value in
        /// this class.
        /// </summary>
        public bool HasSuctionCupFeet
        {
            get
            {
                return Preferences.Get(nameof(HasSuctionCupFeet), false);
            }
            set
            {
                Preferences.Set(nameof(HasSuctionCupFeet), value);
            }
        }

        public bool IsPlasticBathtub
        {
            get
            {
                return Preferences.Get(nameof(IsPlasticBathtub), false);
            }
            set
            {
                Preferences.Set(nameof(IsPlasticBathtub), value);
            }
        }
        /// <summary>
        /// Separate from HasBathToiletError below. Each error flag keeps its last written value
        /// until it is set again.
        /// </summary>
        public bool HasBathVanityError
        {
            get
            {
                return Preferences.Get(nameof(HasBathVanityError), false);
            }
            set
            {
                Preferences.Set(nameof(HasBathVanityError), value);
            }
        }
        public bool HasBathToiletError
        {
            get
            {
                return Preferences.Get(nameof(HasBathToiletError), false);
            }
            set
            {
                Preferences.Set(nameof(HasBathToiletError), value);
            }
        }
        /// <summary>
        /// The HasBR20SB2 flags for Vanity, Wall and Toilet are three entries, each false by
        /// default. One being true says nothing about the others.
        /// </summary>
        public bool HasBR20SB2Vanity
        {
            get
            {
                return Preferences.Get(nameof(HasBR20SB2Vanity), false);
            }
            set
            {
                Preferences.Set(nameof(HasBR20SB2Vanity), value);
            }
        }
        public bool HasBR20SB2Wall
        {
            get
            {
                return Preferences.Get(nameof(HasBR20SB2Wall), false);
            }
            set
            {
                Preferences.Set(nameof(HasBR20SB2Wall), value);
            }
        }
        public bool HasBR20SB2Toilet
        {
            get
            {
                return Preferences.Get(nameof(HasBR20SB2Toilet), false);
            }
            set
            {
                Preferences.Set(nameof(HasBR20SB2Toilet), value);
            }
        }
        public bool HasCBSB2
        {
            get
            {
                return Preferences.Get(nameof(HasCBSB2), false);
            }
            set
            {
                Preferences.Set(nameof(HasCBSB2), value);
            }
        }
        /// <summary>
        /// The RBE27 and RBE24 flags come in SB2 and SB2T forms, with and without a Toilet suffix.
        /// Each combination has its own key, so the whole set of eight must be written one by one.
        /// </summary>
        public bool SB2HasRBE27
        {
            get
            {
                return Preferences.Get(nameof(SB2HasRBE27), false);
            }
            set
            {
                Preferences.Set(nameof(SB2HasRBE27), value);
            }
        }
        public bool SB2THasRBE27
        {
            get
            {
                return Preferences.Get(nameof(SB2THasRBE27), false);
            }
            set
            {
                Preferences.Set(nameof(SB2THasRBE27), value);
            }
        }
        public bool SB2THasRBE24
        {
            get
            {
                return Preferences.Get(nameof(SB2THasRBE24), false);
            }
            set
            {
                Preferences.Set(nameof(SB2THasRBE24), value);
            }
        }
        public bool SB2HasRBE24
        {
            get
            {
                return Preferences.Get(nameof(SB2HasRBE24), false);
            }
            set
            {
                Preferences.Set(nameof(SB2HasRBE24), value);
            }
        }
        public bool SB2HasRBE27Toilet
        {
            get
            {
                return Preferences.Get(nameof(SB2HasRBE27Toilet), false);
            }
            set
            {
                Preferences.Set(nameof(SB2HasRBE27Toilet), value);
            }
        }
        public bool SB2THasRBE27Toilet
        {
            get
            {
                return Preferences.Get(nameof(SB2THasRBE27Toilet), false);
            }
            set
            {
                Preferences.Set(nameof(SB2THasRBE27Toilet), value);
            }
        }
        public bool SB2THasRBE24Toilet
        {
            get
            {
                return Preferences.Get(nameof(SB2THasRBE24Toilet), false);
            }
            set
            {
                Preferences.Set(nameof(SB2THasRBE24Toilet), value);
            }
        }
        public bool SB2HasRBE24Toilet
        {
            get
            {
                return Preferences.Get(nameof(SB2HasRBE24Toilet), false);
            }
            set
            {
                Preferences.Set(nameof(SB2HasRBE24Toilet), value);
            }
        }
        /// <summary>
        /// The last bath-section flag. It is independent of the RBE24 flags above, even though its
        /// name is similar.
        /// </summary>
        public bool SB2HasTBE24
        {
            get
            {
                return Preferences.Get(nameof(SB2HasTBE24), false);
            }
            set
            {
                Preferences.Set(nameof(SB2HasTBE24), value);
            }
        }

        //shower
        public double ShowerBathRoomEntranceWidth
        {
            // Shower measurements start here. Each is a double that reads -1.0 until written,
            // stored under its own property name.
            get
            {
                return Preferences.Get(nameof(ShowerBathRoomEntranceWidth), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerBathRoomEntranceWidth), value);
            }
        }
        public double ShowerClearance
        {
            get
            {
                return Preferences.Get(nameof(ShowerClearance), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerClearance), value);
            }
        }
        public double ShowerDoorWidth
        {
            get
            {
                return Preferences.Get(nameof(ShowerDoorWidth), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerDoorWidth), value);
            }
        }
        public double ShowerWidth
        {
            get
            {
                return Preferences.Get(nameof(ShowerWidth), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerWidth), value);
            }
        }
        public double ShowerDepth
        {
            get
            {
                return Preferences.Get(nameof(ShowerDepth), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerDepth), value);
            }
        }
        /// <summary>
        /// The outside and inside step heights are two entries. No relationship between them is
        /// enforced here.
        /// </summary>
        public double ShowerStepOutsideHeight
        {
            get
            {
                return Preferences.Get(nameof(ShowerStepOutsideHeight), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerStepOutsideHeight), value);
            }
        }
        public double ShowerStepInsideHeight
        {
            get
            {
                return Preferences.Get(nameof(ShowerStepInsideHeight), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerStepInsideHeight), value);
            }
        }
        public double ShowerToiletHeight
        {
            get
            {
                return Preferences.Get(nameof(ShowerToiletHeight), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerToiletHeight), value);
            }
        }
        public double ShowerToiletWidthAtFloor
        {
            get
            {
                return Preferences.Get(nameof(ShowerToiletWidthAtFloor), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerToiletWidthAtFloor), value);
            }
        }
        /// <summary>
        /// This and ShowerToiletWidthAtFloor mirror the bath toilet widths, but under
        /// shower-specific keys.
        /// </summary>
        public double ShowerToiletWidthAtRim
        {
            get
            {
                return Preferences.Get(nameof(ShowerToiletWidthAtRim), -1.0D);
            }
            set
            {
                Preferences.Set(nameof(ShowerToiletWidthAtRim), value);
            }
        }

        /// <summary>
        /// This key starts with "SB1" while the following ones start with "Sb1". The key strings
        /// are exactly the property names, so changing the case while renaming would change the
        /// key, and previously stored values would no longer be read.
        /// </summary>
        public bool SB1HasBR30
        {
            get
            {
                return Preferences.Get(nameof(SB1HasBR30), false);
            }
            set
            {
                Preferences.Set(nameof(SB1HasBR30), value);
            }
        }
        public bool Sb1HasBR20
        {
            get
            {
                return Preferences.Get(nameof(Sb1HasBR20), false);
            }
            set
            {
                Preferences.Set(nameof(Sb1HasBR20), value);
            }
        }
        public bool Sb1HasSPH
        {
            get
            {
                return Preferences.Get(nameof(Sb1HasSPH), false);
            }
            set
            {
                Preferences.Set(nameof(Sb1HasSPH), value);
            }
        }
        /// <summary>
        /// The Sb1HasSBR flags for 100, 150 and 200 are stored separately, and each defaults to
        /// false.
        /// </summary>
        public bool Sb1HasSBR100
        {
            get
            {
                return Preferences.Get(nameof(Sb1HasSBR100), false);
            }
            set
            {
                Preferences.Set(nameof(Sb1HasSBR100), value);
            }
        }
        public bool Sb1HasSBR150
        {
            get
            {
                return Preferences.Get(nameof(Sb1HasSBR150), false);
            }
            set
            {
                Preferences.Set(nameof(Sb1HasSBR150), value);
            }
        }
        public bool Sb1HasSBR200
        {
            get
            {
                return Preferences.Get(nameof(Sb1HasSBR200), false);
            }
            set
            {
                Preferences.Set(nameof(Sb1HasSBR200), value);
            }
        }
        /// <summary>
        /// The x2 flags are their own keys. Setting Sb1HasSBR150x2 does not set Sb1HasSBR150, and
        /// the reverse is also true.
        /// </summary>
        public bool Sb1HasSBR150x2
        {
            get
            {
                return Preferences.Get(nameof(Sb1HasSBR150x2), false);
            }
            set
            {
                Preferences.Set(nameof(Sb1HasSBR150x2), value);
            }
        }
        /// <summary>
        /// The final shower flag, false until written, like every other flag in this class.
        /// </summary>
        public bool Sb1HasSBR200x2
        {
            get
            {
                return Preferences.Get(nameof(Sb1HasSBR200x2), false);
            }
            set
            {
                Preferences.Set(nameof(Sb1HasSBR200x2), value);
            }
        }
    }
}
