/*
 * Whether a check item checks one component group: Check or NoCheck.
 */
namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 检查项对一组构件是否检查
    /// </summary>
    public enum CheckOption
    {
        Check,
        NoCheck
    }
}
