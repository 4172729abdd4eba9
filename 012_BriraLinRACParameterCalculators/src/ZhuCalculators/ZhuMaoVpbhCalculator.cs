using System.ComponentModel.Composition;
using BriraLin.RAC;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

// ReSharper disable once CheckNamespace
namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators {
    /// <summary>
    /// 构件 属性值计算器
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.RevitZhuMaoGongCheng, "VPBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuMaoVpbhCalculator : BaseZhuCalculator, IParameterCalculator {
    }
}
