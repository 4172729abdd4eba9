/*
 * Provides the "V1" initialization calculator for ZhuangJi components, whose Calculate returns
 * null for any options passed in.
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
    /// NonShared makes MEF create a separate instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZhuangJi, "V1")]
    public class ZhuangJiV1Calculator : BaseCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        /// <summary>
        /// Callers receive null here rather than an InterResult, so they must check for null before
        /// using the result.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            return null;
        }
        #endregion
    }
}
