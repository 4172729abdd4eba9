namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 模型检查的一个检查项（检查窗口的检查项行实现此接口）：检查规则读取它的代码、精度和所查的构件组
    /// </summary>
    public interface IModelCheckOption
    {
        /// <summary>
        /// 检查项代码（选择检查规则）
        /// </summary>
        string Code { get; }

        /// <summary>
        /// 检查项精度（规则的限值，单位见检查项的精度说明）
        /// </summary>
        string Accuracy { get; }

        /// <summary>
        /// 是否检查主体结构构件之间
        /// </summary>
        CheckOption StrAndStrCheck { get; }

        /// <summary>
        /// 是否检查二次结构构件之间
        /// </summary>
        CheckOption StrAndSecondaryMemberModelCheck { get; }

        /// <summary>
        /// 是否检查其他（非结构）构件之间
        /// </summary>
        CheckOption OtherStrCheck { get; }
    }
}
