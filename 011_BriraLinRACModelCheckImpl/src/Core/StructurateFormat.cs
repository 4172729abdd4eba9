/*
 * Three structural groups, numbered 0 to 2 in declared order, StrModel first.
 */
namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 构件的结构分组：主体结构、二次结构、其他（非结构）
    /// </summary>
    public enum StructurateFormat
    {
        StrModel,
        SecondaryMemberModel,
        NonStrModel
    }
}
