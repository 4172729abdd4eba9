/*
 * Exports a deduction calculator under component type SHKJV with key "SKHJV". It adds no members,
 * so all of its behaviour comes from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHKJV, "SKHJV")]
    public class TiaoJiSKHJVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The container can call this empty parameterless constructor without supplying any
        /// arguments.
        /// </summary>
        public TiaoJiSKHJVCalculator()
        {
        }
    }
}
