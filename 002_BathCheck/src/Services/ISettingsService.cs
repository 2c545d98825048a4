/*
 * Declares one readable and writable property for each stored value: body measurements, a unit
 * flag, photo and origin strings, bath and shower dimensions, and a long set of boolean flags.
 * Implementers decide where the values are kept; callers only get and set them, and no member here
 * fixes an order of calls or checks a value.
 */
namespace BathCheck.Services
{
    public interface ISettingsService
    {
        /// <summary>
        /// These measurements are plain doubles, and nothing in the type fixes a unit or a range of
        /// valid values for them.
        /// </summary>
        double HipWidth { get; set; }

        double LowerLegLength { get; set; }

        double SeatDepth { get; set; }

        bool IsImperial { get; set; }

        /// <summary>
        /// Photo slots come in fixed numbered triples, three for shower and three for bath, as
        /// strings whose format the interface leaves open.
        /// </summary>
        string ShowerPhoto0 { get; set; }

        string ShowerPhoto1 { get; set; }

        string ShowerPhoto2 { get; set; }

        string BathPhoto0 { get; set; }

        string BathPhoto1 { get; set; }

        string BathPhoto2 { get; set; }

        string Origin0 { get; set; }

        string Origin1 { get; set; }

        /// <summary>
        /// This is a separate stored flag, not computed from the body measurements above, so
        /// setting those does not change it through this interface.
        /// </summary>
        bool HasUserMeasurements { get; set; }

        /// <summary>
        /// Bath dimensions and the bath flags after them form one group; the shower members from
        /// ShowerBathRoomEntranceWidth on repeat the entrance and toilet fields under their own
        /// names.
        /// </summary>
        double BathBathRoomEntranceWidth { get; set; }

        double BathWallDistance { get; set; }

        double BathVanityDistance { get; set; }

        double BathToiletDistance { get; set; }

        double BathLength { get; set; }

        double BathLengthScreen { get; set; }

        double BathLengthObstructions { get; set; }

        double BathWidth { get; set; }

        double BathHeight { get; set; }

        double BathDepth { get; set; }

        double BathToiletHeight { get; set; }

        double BathToiletWidthAtFloor { get; set; }

        double BathToiletWidthAtRim { get; set; }

        bool SB2THasSPH { get; set; }

        bool SB2HasSPH { get; set; }

        bool SB2TNotValidForToilet { get; set; }

        bool SB2TNotValidFromHeight { get; set; }

        bool SB2TNotValidFromLength { get; set; }

        bool HasSuctionCupFeet { get; set; }

        bool IsPlasticBathtub { get; set; }

        bool HasBathVanityError { get; set; }

        bool HasBathToiletError { get; set; }

        bool HasBR20SB2Vanity { get; set; }

        bool HasBR20SB2Toilet { get; set; }

        bool HasBR20SB2Wall { get; set; }

        bool HasCBSB2 { get; set; }

        bool SB2HasRBE27 { get; set; }

        bool SB2THasRBE27 { get; set; }

        bool SB2THasRBE24 { get; set; }

        bool SB2HasRBE24 { get; set; }

        bool SB2HasRBE27Toilet { get; set; }

        bool SB2THasRBE27Toilet { get; set; }

        bool SB2THasRBE24Toilet { get; set; }

        bool SB2HasRBE24Toilet { get; set; }

        bool SB2HasTBE24 { get; set; }

        double ShowerBathRoomEntranceWidth { get; set; }

        double ShowerClearance { get; set; }

        double ShowerDoorWidth { get; set; }

        double ShowerWidth { get; set; }

        double ShowerDepth { get; set; }

        double ShowerStepOutsideHeight { get; set; }

        double ShowerStepInsideHeight { get; set; }

        double ShowerToiletHeight { get; set; }

        double ShowerToiletWidthAtFloor { get; set; }

        double ShowerToiletWidthAtRim { get; set; }

        bool SB1HasBR30 { get; set; }

        bool Sb1HasBR20 { get; set; }

        bool Sb1HasSPH { get; set; }

        bool Sb1HasSBR100 { get; set; }

        bool Sb1HasSBR150 { get; set; }

        bool Sb1HasSBR200 { get; set; }

        bool Sb1HasSBR150x2 { get; set; }

        bool Sb1HasSBR200x2 { get; set; }
    }
}
