/*
 * Declares a LiangDeductionCalculator subclass that is exported as an IDeductionCalculator for
 * ComponentType.StructureBeam under the key "SBQDC".
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so no calculator state is shared
    /// between imports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.StructureBeam, "SBQDC")]
    public class QuanLiangSbqdcCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The body is empty, so the base method is not called and o is left unchanged.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }
    }
}
