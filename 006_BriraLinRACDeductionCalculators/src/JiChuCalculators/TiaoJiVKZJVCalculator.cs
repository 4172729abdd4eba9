/*
 * Exports key "VKZJV" under component type SHKJV. It has no overrides, so all of its behaviour is
 * inherited from BaseDeductionCalculator.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 模版结构 垂直面接触侧面积调极计算
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHKJV, "VKZJV")]
    public class TiaoJiVKZJVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The constructor takes no parameters, which lets the composition container create a new
        /// instance for each request.
        /// </summary>
        public TiaoJiVKZJVCalculator()
        {
        }
    }
}
