using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Enums;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Tools;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 专门扣减器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zckglv, "ZCKGLV")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckglv :BaseZhuanMoDeductionCalculators, IDeductionCalculator
    {
        #region IDeductionCalculator 成员
        #endregion
    }
}
