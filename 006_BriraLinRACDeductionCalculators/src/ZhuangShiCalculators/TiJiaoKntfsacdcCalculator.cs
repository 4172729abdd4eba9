/*
 * Registers a TiJiao calculator under the key "KNTFSACDC". The NonShared policy creates a fresh
 * instance per import, and the base class helper does all the deduction work.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using Types = BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Common;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 土方 - 土方填方设备室内空填方挖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSACDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoKntfsacdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Calls CalcShiNeiKongTianTianFangWa with YingJian_TFSBQSC, 0 and an explicit false. The
        /// false fifth argument is the only thing separating this calculator from KNTFSACMCC and
        /// KNTFSACQDC, which pass the same type and 0 but leave it out.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSBQSC, 0, false);
        }
    }
}
