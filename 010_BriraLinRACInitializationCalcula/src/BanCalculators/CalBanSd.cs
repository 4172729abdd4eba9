/*
 * For a new Ban component registered under "SD", this fills in a count of 1, the rounding value,
 * unit weight, hollow volume, opening deduction and concrete-level text. Basa and Height are used
 * where the sibling calculators use Width and Length. Existing components pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;



namespace BriraLin.RAC.InitializationCalculators.BanCalculators {
  [ComponentExport( typeof( IInitializationCalculator ), ComponentType.Ban, "SD" )]
  [PartCreationPolicy( CreationPolicy.NonShared )]
  public class CalBanSd : BaseCalculator, IInitializationCalculator {

    public InterResult Calculate( CalculatorOptions c ) {
      var options = c as BanOption;

      Debug.Assert( options != null, "options is null!" );

      var data = options.oneComponentData;

      if( options.IsNew ) {

        data.PlacementTotalCountValue = 1;

        // Round comes from BaseCalculator and is applied to the option's RoundingIfLess value.
        data.RoundingValue = Round( options.RoundingIfLess );

        // The weight is (common + specified) × Basa × Height × π × (Upper + Lower)/2. Null weight
        // constants count as 0.
        data.UnitWeightTotalValue = ( data.WeightCommonConst.GetValueOrDefault() +
            data.WeightSpecifiedConst.GetValueOrDefault() ) * data.Basa * data.Height *
            Math.PI * ( data.Upper + data.Lower ) / 2;

        // Height takes the place of length. With Lower 200, Upper 300, Height 1000 and Is1To10
        // true, this gives about 0.7249 before Round.
        data.VolumeHollowTotalValue = Round( Math.PI / 4 / 1000000000 *
            ( data.Lower * data.Lower + data.Upper * data.Upper ) * data.Height *
            ( options.Is1To10 ? 7.1 : 2.1 ) );

        // The openings are scaled by 7.1 or 2.1 and by the mean of Lower and Upper. Height does
        // not enter this product.
        data.VolumeHollowTotalDeductionValue = ( data.OpeningCircularByPlanView +
            data.OpeningRectangularByPlanView ) *
            ( options.Is1To10 ? 7.1 : 2.1 ) * ( ( data.Lower + data.Upper ) / 2 );

        data.ConcreteLevelTotalValue = data.ConcreteLevelIfCommon?.Name + " " +
            data.ConcreteLevelIfSpecific?.Name;

      }

      return new InterResult() {
        Result = data
      };

    }
  }
}
