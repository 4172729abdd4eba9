/*
 * UnSupportProduct is -1, so WithoutUpdateRelease takes 0 and the others follow as 1 and 2.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public enum UpdateReleaseType
    {
        UnSupportProduct = -1,
        WithoutUpdateRelease,
        UpdateRelease1,
        UpdateRelease2
    }
}
