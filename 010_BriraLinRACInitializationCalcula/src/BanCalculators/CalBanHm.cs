/*
 * Computes placement count, rounding, unit weight and concrete-level text for a new Ban component
 * registered under "HM", then returns the same data object inside an InterResult.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.InitializationCalculators.BanCalculators {
  [ComponentExport( typeof( IInitializationCalculator ), ComponentType.Ban, "HM" )]
  [PartCreationPolicy( CreationPolicy.NonShared )]
  public class CalBanHm : BaseCalculator, IInitializationCalculator {
    public InterResult Calculate( CalculatorOptions c ) {
      var options = c as BanOption;

      Debug.Assert( options != null, "options is null!" );

      var data = options.oneComponentData;

      // Existing components skip every assignment and come back unchanged.
      if( options.IsNew ) {

        data.PlacementTotalCountValue = 1;

        data.RoundingValue = Round( options.RoundingIfLess );

        // The two weight constants default to 0 when null before they are scaled by Width and
        // Thickness.
        data.UnitWeightTotalValue = ( data.WeightCommonConst.GetValueOrDefault() +
            data.WeightSpecifiedConst.GetValueOrDefault() ) * data.Width * data.Thickness;

        // A null level adds empty text, so a common level "C30" alone gives "C30 " and no levels
        // give a single space.
        data.ConcreteLevelTotalValue = data.ConcreteLevelIfCommon?.Name + " " +
            data.ConcreteLevelIfSpecific?.Name;

      }


      return new InterResult() {
        Result = data
      };

    }

  }
}
