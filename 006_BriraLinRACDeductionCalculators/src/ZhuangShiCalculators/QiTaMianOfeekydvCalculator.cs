/*
 * Chooses which components this calculator deducts. In a TYC_C slave context it takes the deduct
 * components of its own type or of ComponentType.Other; otherwise it takes the model instances for
 * JiArea.DC.MasterDataCode.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianOfeekydv, "OFEKYDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianOfeekydvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            if (i.ConstTypeKits.IsSlaveContextType(DevelopConstants.TYC_C))
            {
                // Only a value equal to 100 selects this type's own deduct set; any other value,
                // such as 99, falls back to ComponentType.Other.
                if (i.LandPlotInfo.Clmsgclwcbl == 100)
                    return DeductionManager.GetDeductComponents(i, ComponentType.QiTaMianOfeekydv);
                else
                    return DeductionManager.GetDeductComponents(i, ComponentType.Other);
            }
            else
                return i.GetModelInstanceForCalculate(JiArea.DC.MasterDataCode);
        }
    }
}
