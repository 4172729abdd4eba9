/*
 * Exported as the SK deduction calculator for key SKCLV, with a new instance per import;
 * everything comes from LiangDeductionCalculator except the component step below.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;

using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.Framework.Geometry;


namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SK, "SKCLV")]
    public class LiangSkclvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {

        /// <summary>
        /// The empty override means this calculator adds no per-component deduction result.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
