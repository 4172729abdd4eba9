using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 桩 扣减参数计算器 扣减体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "SGAGK1")]
    public class BanDeductorSgagk1 : BaseBanDeductionCalculator, IDeductionCalculator
	{
	}
}
