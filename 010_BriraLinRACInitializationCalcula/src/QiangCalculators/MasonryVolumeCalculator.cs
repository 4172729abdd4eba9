/*
 * Derives the "Vm" value for SCCG components from the parent's VGP length, its VD height and the
 * CSG blob volume of the parent's calculation. Calculate works out a ratio d and a thickness thck
 * up front. If the VC width is too small it returns a text result; otherwise it returns a deferred
 * number built from d and thck.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
  [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentTypeEx.SCCG, "Vm")]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  class MasonryVolumeCalculator : QiangCommonCalculator, IInitializationCalculator
  {
	[MethodProtection.StringEncryption, MethodProtection.NativeJIT]
    public InterResult Calculate(CalculatorOptions c)
    {
      
      // This is the VGP length minus the first VC component's InvalidLineLength, which is divided
      // by 1000 before the subtraction.
      var vgp = this.GetDimension(0, ComponentTypeEx.VGP, Geometry.Plane.XY, c ,c.ParentComponent).Dimension - this.GetInvalidLineLength(c)/1000;
      var vd = this.GetDimension(2, ComponentTypeEx.VD, Geometry.Plane.XZ, c, c.ParentComponent).Dimension;
      var vdInner = vd - 2 * VgpThickness(c.ParentComponent);
      var v = this.GetDimension(2, ComponentTypeEx.VC, Geometry.Plane.XZ, c).Dimension;
      var volume = this.GetBlobVolume(this.GetMyCalc(c.ParentComponent).View.GetResult().Results[OwnerCSGParameterNames.Parameters]);
      var d = Math.Abs(volume / vgp / v);
      // Example: volume 2, vgp 10 and v 0.5 give d = 0.4. With vdInner 200 the three candidates
      // are 40, about 4 and the floor 25, so thck = 40.
      var thck = Math.Max(Math.Max(vdInner - vdInner * d * 2, (vgp+0.000001)*d), 25);
      // The VC dimension is multiplied by 1000 so it can be compared with thck.
      if (this.GetDimension(1, ComponentTypeEx.VC, Geometry.Plane.XY, c).Dimension*1000 <= thck) return InterResult.CreateValue("Das ist LITTLE");
      var door = InterResult.CreateValue(new DoubleExpression(() =>
                                                              {
                                                                var d1 = thck - vgp*d;
                                                                // Continuing the example: d1 = 40 - 4 = 36, which
                                                                // gives (90 + 0.00001) * 2, about 180. A negative
                                                                // result is clamped to 0.
                                                                return Math.Max( (d1 / d + 0.00001) * Math.Abs(volume), 0);
                                                              }));
      return door;
    }

    private double VgpThickness(RACComponent component)
    {
      var dbObject = (OBJFromDB) component;
      return dbObject.GetFloatParameter(CommonComponentParameterNames.Thickness);
    }

    private double GetInvalidLineLength(CalculatorOptions c)
    {
      return ((OBJFromDB)c.AllComponents.FirstOrDefault(i => i.Type == ComponentTypeEx.VC))
        .GetFloatParameter(CommonComponentParameterNames.InvalidLineLength);
    }
  }
}
