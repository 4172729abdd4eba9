using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;
using Phoenix.Geometry.Xbim1;
using System.ComponentModel.Composition;
using Xbim.Ifc2x3.ProfileResource;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // NQ1KZTV
    // 墙-饰面-温控、气流组织
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
