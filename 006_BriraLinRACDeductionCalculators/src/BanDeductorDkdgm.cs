using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types.Publics;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RvtWrapper.Util;
using BriraLin.RAC.Geometry.Element;
using System.ComponentModel.Composition;

namespace
BriraLin.RAC.DeductionCalculators.BanCalculators
{

  /// <summary>
  /// Exported for code "DKDGM". It only inherits from BaseDeductionCalculator and adds nothing.
  /// NonShared makes the container create it fresh each time.
  /// </summary>
  [ComponentExport(typeof(IDeductionCalculator),
                 BriraLin.RAC.Core.DB.Component.Types.ComponentType.Instance, "DKDGM")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class BanDeductorDkdgm : BaseDeductionCalculator, IDeductionCalculator
  
  {
    }
}
