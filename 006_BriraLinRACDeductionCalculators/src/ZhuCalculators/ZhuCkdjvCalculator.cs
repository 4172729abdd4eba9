/*
 * Exported as a NonShared IDeductionCalculator for ZhuRebars under "CKDJV"; all calculation is
 * inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 混凝土-抗剪（拉）定距
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuRebars, "CKDJV")]
    public class ZhuCkdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public ZhuCkdjvCalculator()
        {
            // This is the only value this class adds on top of the inherited behaviour.
            XuBieInfo = "抗剪拉筋定距体积";
        }
    }
}
