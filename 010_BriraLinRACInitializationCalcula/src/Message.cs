/*
 * Holds eleven string constants, each equal to its own identifier, with no state or behaviour; a
 * misspelt name written as one of these constants fails to compile, where a misspelt literal would
 * not.
 */
namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Names the wall-hole calculators give their results.
    /// </summary>
    public static class Message
    {
        public const string Shape = "Shape";
        public const string Width = "Width";
        public const string TH = "TH";
        public const string TripHeight = "TripHeight";
        public const string ProtuberantDirection = "ProtuberantDirection";
        public const string Sm = "Sm";
        public const string Area2 = "Area2";
        public const string Area3 = "Area3";
        public const string BuildingSerial = "BuildingSerial";
        public const string BuildingMaterial = "BuildingMaterial";
        public const string Others = "Others";
    }
}
