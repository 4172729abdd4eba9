using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 人手孔-积回填土夯实体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MODEL, "CKHJV")]
    public class FaBanCkhjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
