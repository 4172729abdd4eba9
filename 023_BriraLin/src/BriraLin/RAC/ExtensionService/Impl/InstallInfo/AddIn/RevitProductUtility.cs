/*
 * Static class holding a single untyped Hashtable field named s_productTable.
 */
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    using System.Collections;

    public static class RevitProductUtility
    {
        private static Hashtable s_productTable;
    }
}
