using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators.Util.PropertyCategories;
using BriraLin.RAC.DeductionCalculators.Util.ShuXuanBanDeductUtil;
using BriraLin.RAC.Geometry.Model3D;
using System.ComponentModel.Composition;
using BriraLin.RAC.Geometry.Model3D.Primitives;
using BriraLin.RAC.Core.DB.Component.ParaInstances;
using BriraLin.RAC.DeductionCalculators.Util.ShuXuanBanDeductUtil.BuildParams;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators.Util.Interface;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// 内孔表面积 - 顶棚抹灰饰面引住
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WT, "VKTZTV")]
    public class ShuXuanBanDeductorVktztv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
