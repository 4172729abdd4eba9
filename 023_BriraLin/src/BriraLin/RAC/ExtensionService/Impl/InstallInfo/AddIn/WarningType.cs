/*
 * Enum of add-in warning kinds; NoWarning is 0 and the other fourteen members count up from 1 in
 * declared order.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public enum WarningType
    {
        NoWarning,
        ClassNotFound,
        WrongAssemblyPath,
        UncaughtException,
        GUIDConflict,
        NoFullClassName,
        NoClientId,
        NoAssembly,
        NoApplicationName,
        InvalidFormatClientId,
        WrongAvailabilityClass,
        UncaughtExceptionInAvailabilityClass,
        InvalidTransactionAttributeError,
        InvalidRegenerationAttributeError,
        NoVendorId
    }

}
