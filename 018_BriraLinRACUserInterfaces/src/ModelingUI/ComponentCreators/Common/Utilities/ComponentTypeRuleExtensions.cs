using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators
{
    /// <summary>
    /// The layout rules and groups of component types.
    /// </summary>
    public static class ComponentTypeRuleExtensions
    {
        /// <summary>
        /// The code the type's layout rules are kept under (its name).
        /// </summary>
        public static string RuleCode(this ComponentType type)
        {
            return type == ComponentType.YaDing ? "YaDing" : type == ComponentType.GuoLiang ? "GuoLiang" : ((int)type).ToString();
        }

        /// <summary>
        /// The name users know the type's layout by.
        /// </summary>
        public static string RuleName(this ComponentType type)
        {
            return type == ComponentType.YaDing ? "窗台" : type == ComponentType.GuoLiang ? "过梁" : "构件";
        }

        /// <summary>
        /// The group the type belongs to.
        /// </summary>
        public static ComponentGroupID ComponentGroupCode(this ComponentType type)
        {
            switch (type)
            {
                case ComponentType.GuoLiang:
                case ComponentType.YuZhiGuoLiang:
                case ComponentType.Men:
                case ComponentType.Chuang:
                case ComponentType.QiangDong:
                    return ComponentGroupID.Group_MenChuang;
                case ComponentType.Liang:
                case ComponentType.QuanLiang:
                    return ComponentGroupID.Group_Liang;
                case ComponentType.Qiang:
                    return ComponentGroupID.Group_Qiang;
                default:
                    return ComponentGroupID.Group_QiTa;
            }
        }
    }
}

namespace BriraLin.RAC.Common.Execption
{
    /// <summary>
    /// The user stopped a command (Esc while picking).
    /// </summary>
    public class CancelCommandException : System.Exception
    {
        public CancelCommandException()
            : base("命令已取消.")
        {
        }
    }
}

namespace BriraLin.RAC.Core.DataEntity.ComponentDataEntity
{
    /// <summary>
    /// The kinds of component an opening reading is for.
    /// </summary>
    public enum BriraLinComponentKind
    {
        Wall,
        Floor,
        Other,
    }
}
