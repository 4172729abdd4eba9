/*
 * Kinds of log entry a LogInfo carries; Default is the only one.
 */
namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    public enum EnumLogInfoType
    {
        Default,
    }
}
