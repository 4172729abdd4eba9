using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;
using Phoenix.Geometry.Xbim1;
using System.ComponentModel.Composition;
using Xbim.Ifc2x3.ProfileResource;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // NQ1KAZV
    // 墙-围护-楼层Levall.
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KAZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
