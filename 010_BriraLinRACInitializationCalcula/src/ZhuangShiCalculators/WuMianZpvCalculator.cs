using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面装饰计算
    /// </summary>
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.WuMianZhuangShi, "ZPV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class WuMianZpvCalculator : BaseCalculator, IInitializationCalculator
    {
    }
}
