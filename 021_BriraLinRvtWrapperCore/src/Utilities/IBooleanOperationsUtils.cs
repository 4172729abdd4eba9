using System;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 布尔操作接口
    /// <remarks>
    /// <para>API内的类，通过一组布尔操作使用声明指定的基础几何形状</para>
    /// </remarks>
    /// </summary>
    public interface IBooleanOperationsUtils
    {
        /// <summary>
        /// 运行时出现布尔操作失败时通知执行动作
        /// </summary>
        event Action<ISolid, ISolid, BooleanOperationsType> BooleanOperationsFailed;

        /// <summary>
        /// 消除失败警告
        /// <para>默认为false</para>
        /// </summary>
        /// <remarks>此外只有在解决每个个体案例时才有用</remarks>
        bool RemoveBooleanFailure { get; set; }

        /// <summary>
        /// 记住失败
        /// <para>默认为false</para>
        /// </summary>
        /// <remarks>此外重复的操作型将不会发出本金的新提案。使用它如果成功或者最好的话在代码的结尾处
        /// </remarks>
        bool IsRememberFailed { get; set; }

        /// <summary>
        /// 执行要求的布尔运算操作
        /// </summary>
        /// <remarks>不修改相关的实体</remarks>
        /// <param name="solid1">对象A</param>
        /// <param name="solid2">对象B</param>
        /// <param name="type">类型</param>
        /// <returns>Return布尔运算结果对象。</returns>
        ISolid ExecuteBooleanOperation(ISolid solid1, ISolid solid2, BooleanOperationsType type);

        /// <summary>
        /// 执行请求的布尔操作，如果成功，则修改（替换）给定的实体1
        /// </summary>
        void ExecuteBooleanOperationModifyingOriginalSolid(ISolid solid1, ISolid solid2, BooleanOperationsType type);
    }
}
