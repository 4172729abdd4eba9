/*
 * Provides the "Vysf" initialization calculator for ZhuangJi components, whose Calculate returns a
 * new InterResult in its default state.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    /// <summary>
    /// The export keys this class by ComponentType.ZhuangJi and the version string "Vysf".
    /// NonShared gives each import its own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZhuangJi, "Vysf")]
    public class ZhuangJiVysfCalculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        /// <summary>
        /// A fresh InterResult is built on every call, so two calls never return the same object.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            #region 变量声明
            ///初始化结果
            InterResult interResult = new InterResult();
            #endregion
            return interResult;
        }
        #endregion
    }
}
