/*
 * Enum of product kinds numbered 0 to 4, with Unknown last at 4.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public enum ProductType
    {
        Architecture,
        Structure,
        MEP,
        Revit,
        Unknown
    }
}
