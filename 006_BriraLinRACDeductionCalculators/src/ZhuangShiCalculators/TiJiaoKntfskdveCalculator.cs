/*
 * Registers a TiJiao calculator under the key "KNTFSKDVE". NonShared creation builds one instance
 * per import, and the work is delegated to a base class method.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSKDVE")]
    public class TiJiaoKntfskdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Among the calculators here, this is the only one using YingJian_TFSKD. It passes that
        /// type with 0 and an explicit false fifth argument, the same pattern as KNTFSACDC with a
        /// different component type.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSKD, 0, false);
        }
    }
}
