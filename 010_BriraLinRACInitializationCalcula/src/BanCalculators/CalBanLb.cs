/*
 * Computes weight, hollow volume, opening deduction and concrete-level text for a new Ban
 * component registered under "LB". On every call it also draws two symbolic lines from the front
 * point to the back point: one at the front elevation and one at the back elevation. A missing
 * width or wall thickness counts as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;



namespace BriraLin.RAC.InitializationCalculators.BanCalculators {
  [ComponentExport( typeof( IInitializationCalculator ), ComponentType.Ban, "LB" )]
  [PartCreationPolicy( CreationPolicy.NonShared )]
  public class CalBanLb : BaseCalculator, IInitializationCalculator {

    public InterResult Calculate( CalculatorOptions c ) {
      var options = c as BanOption;

      Debug.Assert( options != null, "options is null!" );

      var data = options.oneComponentData;

      if( options.IsNew ) {

        var w = data.Width.GetValueOrDefault();

        data.PlacementTotalCountValue = 1;

        data.RoundingValue = Round( options.RoundingIfLess );

        // The bracket is the annulus area π(w² − (w−2t)²)/4. For w 100 and wall 10 this is (10000
        // − 6400)/4 = 900, times π ≈ 2827.4, then times Length and the summed weights. The count
        // factor is always 1 here.
        data.UnitWeightTotalValue = ( data.WeightCommonConst.GetValueOrDefault() +
            data.PlacementTotalCountValue * data.WeightSpecifiedConst.GetValueOrDefault() ) * Math.PI *
            ( w * w / 4 - ( w - 2 * data.WallThickness.GetValueOrDefault() ) *
            ( w - 2 * data.WallThickness.GetValueOrDefault() ) / 4 ) * data.Length;



        // The rectangular opening is subtracted from the circle area divided by 10^9. The result
        // is multiplied by Length and by 7.1 or 2.1, depending on Is1To10, and then rounded.
        data.VolumeHollowTotalValue = Round( ( Math.PI * w * w / 4 / 1000000000 -
            data.OpeningRectangularByPlanView ) * data.Length *
            ( options.Is1To10 ? 7.1 : 2.1 ) );

        // Both openings are included here, and the result is left unrounded.
        data.VolumeHollowTotalDeductionValue = ( data.OpeningCircularByPlanView +
            data.OpeningRectangularByPlanView ) * data.Length *
            ( options.Is1To10 ? 7.1 : 2.1 );

        data.ConcreteLevelTotalValue = data.ConcreteLevelIfCommon?.Name + " " +
            data.ConcreteLevelIfSpecific?.Name;

      }

      {
        // This block sits outside the IsNew block, so existing components are also redrawn using
        // their stored elevations.
        var p   = data.baseLocation;
        var row = data.Row;
        var rvt = options.RevitWrapper;

        var front = data.ElevationFrontZ.Value;
        var back  = data.ElevationBackZ.Value;

        rvt.DrawSymbolicCurve(
          row,
          XbLocationType.FrontTop,
          XBPoint.Create    ( data.FrontX(p), data.FrontY(p), front ),
          XBPoint.Create    ( data.BackX (p), data.BackY (p), front ) );

        rvt.DrawSymbolicCurve(
          row,
          XbLocationType.BackTop,
          XBPoint.Create    ( data.FrontX(p), data.FrontY(p), back ),
          XBPoint.Create    ( data.BackX (p), data.BackY (p), back ) );
      }

      return new InterResult() {
        Result = data
      };
    }
  }
}
