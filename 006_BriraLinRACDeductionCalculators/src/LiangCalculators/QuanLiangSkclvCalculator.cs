/*
 * Ring-beam deduction calculator exported under key SKCLV, with a new instance for each import
 * under the NonShared policy. It uses the inherited component selection and the shared deduction
 * routines.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RingBeam, "SKCLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSkclvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult interResult)
        {
            // Volume is reduced first, and DeductBan then adds side area to the same interResult.
            DeductBanHdSolid(options, interResult);

            DeductBan(options, interResult);
        }
    }
}
