/*
 * Provides the GouCao deduction calculator keyed "CTKTKJV"; every behaviour comes from
 * BaseDeductionCalculator since nothing is overridden, and MEF creates one instance per import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouCao, "CTKTKJV")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class GouCaoCalculatorCtktkjv : BaseDeductionCalculator, IDeductionCalculator
  {
  }
}
