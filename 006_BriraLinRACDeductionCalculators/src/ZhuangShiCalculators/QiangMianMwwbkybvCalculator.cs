using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

using BriraLin.RAC.Geometry;



namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面 墙面油漆扣减算量类
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), CT.QIANG_MIAN, "MWWBKYBV")]
    public class QiangMianMwwbkybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

    }

}
