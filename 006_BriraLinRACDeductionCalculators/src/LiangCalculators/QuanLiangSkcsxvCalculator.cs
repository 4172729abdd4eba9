/*
 * Ring-beam deduction calculator exported under key SKCSXV, with a new instance for each import.
 * It subtracts the intersected volume and then adds projected side area.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RingBeam, "SKCSXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSkcsxvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult interResult)
        {
            DeductBanHdSolid(options, interResult);

            DeductBan(options, interResult);
        }
    }
}
