using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators.Util.Common;
using BriraLin.RAC.DeductionCalculators.Util.Interface;
using BriraLin.RAC.DeductionCalculators.Util.PropertyCategories;
using BriraLin.RAC.DeductionCalculators.Util.ShuXuanBanDeductUtil;
using BriraLin.RAC.Geometry.Model3D;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    ///内孔表面积 - 门窗粉刷饰面引住
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QT, "SKDTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class XuanTiaoBanDeductorSkdtgv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
