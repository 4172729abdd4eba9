using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    /// <summary>
    /// 计算线脚的计算插件
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.End_Business_Logic, "XJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class QiangXJCalculator : QiangCommonCalculator, IInitializationCalculator
    {
    }
}
