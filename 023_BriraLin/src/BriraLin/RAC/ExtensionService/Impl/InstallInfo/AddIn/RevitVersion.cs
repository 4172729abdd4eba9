/*
 * Releases numbered 1 (Revit2011) to 6 (Revit2016); 0 names no member and Unknown is -1.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public enum RevitVersion
    {
        Revit2011 = 1,
        Revit2012,
        Revit2013,
        Revit2014,
        Revit2015,
        Revit2016,
        Unknown = -1
    }
}
