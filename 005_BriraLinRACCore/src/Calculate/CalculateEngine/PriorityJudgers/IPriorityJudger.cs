using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers
{
    /// <summary>
    /// Declaration order sets the values, so First is 0 and Ninth is 8.
    /// </summary>
    public enum PriorityEnum
    {
        First, Second, Third, Fourth, Fifth,
        Sixth, Seventh, Eighth, Ninth,

        // The rules the judgers apply (each judger tags itself with its rule), asked in this order
        // after the numbered priorities.
        ComponentType, ConstructType, Layer, Material, DecorateTime,
        Elevation, Thickness, SectionalArea
    }

    /// <summary>
    /// 梁板优先构件优先级判断工具接口.
    /// 意义：两个构件比优先级，看谁高谁低.
    /// 结果：>0：构件1优先，其值表示优先级差距;=0：无影响;<0：构件2优先，其值表示优先级差距.
    /// </summary>
    public interface IPriorityJudger
    {
        PriorityEnum Priority { get; }

        /// <summary>
        /// A positive result favours modelInstance1, a negative one favours modelInstance2, and
        /// zero means no effect; the magnitude is the priority gap.
        /// </summary>
        int Judge(ModelInstance modelInstance1, ModelInstance modelInstance2);
    }
}
