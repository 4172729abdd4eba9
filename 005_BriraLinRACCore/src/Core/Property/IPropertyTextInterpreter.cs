using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Core.Property
{
    /// <summary>
    /// 构件属性表达式解析
    /// </summary>
    public interface IPropertyTextInterpreter
    {
        /// <summary>
        /// 解析构件属性表达式
        /// </summary>
        /// <param name="model">构件</param>
        /// <param name="text">属性或属性表达式</param>
        /// <returns>计算结果</returns>
        double? InterpreterPropertyText( ModelInstance model, string text );
    }
}
