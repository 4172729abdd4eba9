using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators {
    /// <summary>
    /// 构件 属性值计算器
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.RevitZhuMaoGongCheng, "CGCSJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuMaoCgcsjfCalculator : BaseZhuCalculator, IParameterCalculator {
    }
}
