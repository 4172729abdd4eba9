/*
 * Registers a TiJiao calculator under the key "KNTFSACMCC". The NonShared policy gives every
 * import its own instance, and all work goes to a base class method.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using Types = BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 装修-土方填方室内空填方挖
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "KNTFSACMCC")]
    public class TiJiaoKntfsacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Passes YingJian_TFSBQSC and 0 to CalcShiNeiKongTianTianFangWa without a fifth argument.
        /// KNTFSACQDC, KNTFSKMCVE and KNTFSKQDVE make the identical call, while KNTFSACDC differs
        /// only by adding false.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            CalcShiNeiKongTianTianFangWa(i, o, Types.ComponentType.YingJian_TFSBQSC, 0);
        }
    }
}
