/*
 * Positions the Ban component registered under "LAB" and draws its markers. The front and back
 * elevations are taken from the instance's lower-left Z, and the four front and back X and Y
 * coordinates are reset to the base location. A vertical symbolic curve 100 units tall is then
 * drawn at the front bottom and at the back top. There is no IsNew check, so this runs on every
 * call.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;



namespace BriraLin.RAC.InitializationCalculators.BanCalculators {
  [ComponentExport( typeof( IInitializationCalculator ), ComponentType.Ban, "LAB" )]
  [PartCreationPolicy( CreationPolicy.NonShared )]
  public class CalBanLab : BaseCalculator, IInitializationCalculator {
    public InterResult Calculate( CalculatorOptions c ) {
      var options = c as BanOption;

      Debug.Assert( options != null, "options is null!" );

      var data = options.oneComponentData;
      var rvt = options.RevitWrapper;

      {
        // The int cast truncates toward zero, 5 is subtracted, and negative results clamp to 0: Z
        // 12.9 gives 7, and Z 3.7 gives 3, then -2, then 0.
        var z = ( int )c.RevitWrapper.GetFamilyInstanceLocation( XbLocationType.LowerLeft ).Z;
        z -= 5;
        if( z < 0 )
          z = 0;
        data.ElevationFrontZ = z;
        data.ElevationBackZ  = z;
      }
      {
        var row = data.Row;
        var p = data.baseLocation;
        // Both ends are reset to the base point before FrontX, FrontY, BackX and BackY are
        // evaluated for the curves below.
        data.FrontX1 = data.FrontX2 = data.BackX1 = data.BackX2 = p.X;
        data.FrontY1 = data.FrontY2 = data.BackY1 = data.BackY2 = p.Y;
        {
          var front = data.ElevationFrontZ.Getd();
          // Each curve starts at the stored elevation and rises 100 units, so front and back
          // differ only in their location type and starting height.
          rvt.DrawSymbolicCurve( row, XbLocationType.FrontBottom, 
            XBPoint.Create( data.FrontX(p), data.FrontY(p), front ),
            XBPoint.Create( data.FrontX(p), data.FrontY(p), front + 100 ) );
        }
        {
          var back  = data.ElevationBackZ.Getd();
          rvt.DrawSymbolicCurve( row, XbLocationType.BackTop,
            XBPoint.Create( data.BackX(p), data.BackY(p), back ),
            XBPoint.Create( data.BackX(p), data.BackY(p), back + 100 ) );
        }
      }

      return new InterResult() {
        Result = data
      };
    }
  }
}
