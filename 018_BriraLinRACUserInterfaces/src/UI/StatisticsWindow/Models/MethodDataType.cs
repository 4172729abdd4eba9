/*
 * Kinds of method data: None, Qd or De, with None as the zero default.
 */
namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    /// <summary>
    /// 做法数据类型
    /// </summary>
    public enum MethodDataType
    {
        None,
        Qd,
        De
    }
}
