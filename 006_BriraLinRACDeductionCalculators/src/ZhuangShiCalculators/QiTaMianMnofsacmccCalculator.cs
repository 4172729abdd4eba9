using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Model.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Geometry.Algorithm.Entities;
using BriraLin.RAC.Geometry.Algorithm.Entities.XYZs;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF build a new instance for every import, so no state is shared between
    /// calculations. All behaviour comes from BaseZhuangShiDeductionCalculator under key
    /// "MNOFSACMCC".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSACMCC")]
    public class QiTaMianMnofsacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
