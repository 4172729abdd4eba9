/*
 * Enum of add-in kinds, with UnknownType as the zero default.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public enum AddInType
    {
        UnknownType,
        Application,
        Command
    }
}
