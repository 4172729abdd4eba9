/*
 * Enum of add-in languages: English_USA takes the implicit 0, the rest run from 1 to 14, and
 * Unknown is -1, outside that range.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public enum LanguageType
    {
        English_USA,
        German = 1,
        Spanish = 2,
        French = 3,
        Italian = 4,
        Dutch = 5,
        Chinese_Simplified = 6,
        Chinese_Traditional = 7,
        Japanese = 8,
        Korean = 9,
        Russian = 10,
        Czech = 11,
        Polish = 12,
        Hungarian = 13,
        Brazilian_Portuguese = 14,
        Unknown = -1
    }
}
