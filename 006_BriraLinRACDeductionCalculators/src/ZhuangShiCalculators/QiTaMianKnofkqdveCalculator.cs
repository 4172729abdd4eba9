using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Autodesk.Revit.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Registers a deduction calculator for a second key under the same component type. The
    /// override below does nothing with its input or output.
    /// </summary>
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMiangWoFangKongCai, @"KNOFKQDVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The empty override does not call the base version, so the base class's deduction logic
        /// never runs for this key.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
    }
}
