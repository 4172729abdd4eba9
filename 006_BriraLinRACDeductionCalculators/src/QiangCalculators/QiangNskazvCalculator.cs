/*
 * Registers BaseDeductionCalculator's default behaviour, unchanged, as the IDeductionCalculator
 * for NSKAZV components; the class adds no overrides.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RvtWrapper;
using Autodesk.Revit;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region 构造
    /// <summary>
    /// NonShared gives each MEF import its own instance of this calculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.NSKAZV, "NSKAZV")]
    public class QiangNskazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
    #endregion
}
