/*
 * Exports a calculator under the key "SKXLV" for ComponentType.StructureBeam that derives directly
 * from BaseDeductionCalculator rather than LiangDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.StructureBeam, "SKXLV")]
    public class QuanLiangSkxlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The body is empty, so BaseDeductionCalculator's version is not called and o is left
        /// unchanged.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }
    }
}
