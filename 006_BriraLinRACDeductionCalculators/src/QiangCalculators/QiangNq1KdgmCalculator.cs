using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;
using Phoenix.Geometry.Xbim;
using System.ComponentModel.Composition;
using Xbim.Ifc2x3.Extensions;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // 钢模板工程量（设备类）
    // 梁底模板的工程量需要加上给排水专业的套管的工程量。
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KDGM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KdgmCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
