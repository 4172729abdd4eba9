/*
 * Enum of add-in bitness, numbered from 1, so 0 names no member.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public enum AddInArchitecture
    {
        OS32bit = 1,
        OS64bit = 2
    }
}
