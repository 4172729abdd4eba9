#region

using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

#endregion

namespace BriraLin.RAC.ParameterCalculators.BanCalculators
{
    /// <summary>
    ///     砌体部件 构造贴砖放法
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.BanPart, "GQTPXFF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanGqtpxff : BaseBanParameterCalculator, IParameterCalculator
    {
    }
}
