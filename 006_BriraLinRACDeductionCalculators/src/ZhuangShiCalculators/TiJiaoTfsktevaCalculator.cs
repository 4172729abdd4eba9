using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using Types = BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 土方填方室内空填方挖
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), Types.ComponentType.TiJiao, "TFSKTEVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTfsktevaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
