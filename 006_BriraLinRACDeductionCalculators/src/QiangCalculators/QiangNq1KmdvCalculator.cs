using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;
using Phoenix.Geometry.Xbim;
using System.ComponentModel.Composition;
using Xbim.Ifc2x3.ExternalReferenceResource;
using Xbim.Ifc2x3.Extensions;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // NQ1KMDV
    // 木模板(扣除重叠部分)
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KMDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KmdvCalculator: BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
