/*
 * Registers a calculator for this key with no members of its own. Every part of its behaviour,
 * including deduction, comes unchanged from the general base class.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Autodesk.Revit.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// This class derives from BaseDeductionCalculator, not the decoration base class used by the
    /// others, so it inherits no decoration-specific behaviour.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMiangWoFangKongCai, @"KWOFKYBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKwofkybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
