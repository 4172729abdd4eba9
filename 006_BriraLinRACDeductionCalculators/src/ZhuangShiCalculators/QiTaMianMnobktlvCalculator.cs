#region

using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

#endregion

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    ///     其他面做墙、门、窗、洞和构件扣减算法(内墙面扣减)
    ///     --软包
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.BaseSquare, "MNOBKTLV")]
    public class QiTaMianMnobktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region Main Methods

        

        #endregion
    }
}
