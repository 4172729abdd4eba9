using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using Xbim.Ifc2x3.MeasureResource;
using BriraLin.RAC.Core.DB.Component.Instances;
using Xbim.Ifc2x3.SharedBldgServiceElements;
using Xbim.Ifc2x3.RepresentationResource;
using System.ComponentModel.Composition;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.SharedComponentElements;
using BriraLin.RAC.Core.DB.Property;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.Extensions;
using Phoenix.Geometry.Xbim;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;
using Phoenix.Geometry.Xbim1;
using BriraLin.RAC.Core.DB.Setting;
using Phoenix.Geometry.Kean;
using Phoenix;
using Xbim.Ifc2x3.ProfileResource;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // 地面模板工程量计算（设备类）
    // 顶板模板的工程量需要减去给排水专业的套管的工程量。
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KDJV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KdjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
