/*
 * A wall calculator for ComponentType.WQQ under "WSKZV" that keeps the inherited deduction and
 * result steps. It only redirects the deduction target to the host's DownInstance.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 墙 扣除槽输出
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.WQQ, "WSKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWskzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Returns a new one-item list with the host's DownInstance and ignores
        /// options.DeductComponents; a null DownInstance still gives a list of one null entry.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            return new List<ModelInstance> {options.HostComponent.Components.DownInstance};
        }
    }
}
