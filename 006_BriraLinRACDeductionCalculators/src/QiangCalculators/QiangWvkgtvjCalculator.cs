/*
 * Wall calculator for WVKGTVJ whose empty body leaves component selection and deduction to
 * BaseDeductionCalculator.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
  /// <summary>
  /// The export attribute alone ties this class to wall components and its code.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.NonShared)]
  [ComponentExport(typeof(IDeductionCalculator), ComponentType.Wall, "WVKGTVJ")]
  public class QiangWvkgtvjCalculator : BaseDeductionCalculator,
    IDeductionCalculator
  {
  }
}
