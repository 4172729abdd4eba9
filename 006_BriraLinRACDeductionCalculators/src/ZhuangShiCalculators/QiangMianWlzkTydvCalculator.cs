/*
 * Registers a QiangMian deduction calculator that keeps BaseDeductionCalculator behavior except
 * when choosing components to deduct, where it reports none.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The export keys the class by QiangMian and LZKTYDV, and NonShared gives each MEF import its
    /// own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), (ComponentType)ZhuangShiComponentType.QiangMian, "LZKTYDV")]
    public class QiangMianWlzktydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The options i are ignored, so the result never depends on them.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // A new list is built on every call, so a caller that adds to it cannot affect later
            // calls.
            return new List<ModelInstance>();
        }
    }
}
