using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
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
