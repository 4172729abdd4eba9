/*
 * Walks down from an offset point on the component with hidden vertical probe lines until the hit
 * distances add up to the stored Sd value. It then writes Sd back and removes the probes from the
 * temporary 3D view. It returns null with no work when Sd or SDS is unset, and also returns null
 * when no qualifying perpendicular face or valid element is found. Only a probe that hits nothing
 * below gives a FailResult.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter.Drawing;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// MEF makes a new instance for each import, and the export keys this calculator to GouCao
    /// components under "SD".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GouCao, "SD")]
    public class GouCaoCalculatorSd : BaseCalculator, IInitializationCalculator
    {
         
        public InterResult Calculate(CalculatorOptions c)
        {
            var sdprop = c.Element.GetDoubleProperty(Property.Sd);
            // Calculation runs only when Sd is set. An unset Sd (Int32.MaxValue) is left as it is,
            // as an unset SDS is below.
            if (sdprop >= Int32.MaxValue)
                return null;

            
            var com = c.Element;
            var sdwidth = com.GetBorderDistance(Property.SDSW);
            

            double width1 = com.GetDoubleProperty(Property.SDS);
            if (width1 == Int32.MaxValue)
                return null;
            var geometry = (IPoint)com.Location;
            
            var height = c.TempView3D.SectionBox.Max.Z - c.TempView3D.SectionBox.Min.Z;
            var _direction = new Vector3D(0, 0, 1);
            IPlane locatingPlane = null;
            if (com.IsOut())
            {
                var document2 = com.Document;
                // For an out component the locating plane is horizontal and lies width1 * 10 below
                // the location. For example, a width1 of 4 puts it 40 lower.
                locatingPlane = document2.Create.NewPlane(geometry - _direction * width1 * 10, _direction);
            }
            else
            {
                // Otherwise the plane is the border named by the ordering call built with TOPOFF1,
                // plus "洞口".
                locatingPlane = com.GetBorderPlane(Utils.XLOrderByMethod(EProperty.水平方向, EProperty.水平放置模式, EProperty.TOPOFF1) + "洞口", Direction.FaceForward);
            }
            var basegeo = c.GeometryProvider.GetBaseGeometry(com);
            // A face qualifies only if its element has type flag 1 and its normal is perpendicular
            // to the locating plane's normal.
            var perpendicularPlanes = basegeo.Gets<IPlane>().Where(e => new IElement(e.Reference.ElementId).GetIntProperty(EProperty.水平及垂直梁和板类型) == 1 & e.Normal.IsPerpendicularityVector(locatingPlane.Normal));
            if (perpendicularPlanes.Count() == 0)
                return null;
            // Only the first qualifying face is checked, and its element must be valid for the
            // walk to run.
            var perpendicularPlane = perpendicularPlanes.First();
            var element = new IElement(perpendicularPlane.Reference.ElementId);
            if (element.IsInvalid())
                return null;

           
            var finaldistance = com.GetDoubleProperty(Property.Sd);
            // The start moves along HostOrientation by OrientationOff, then along HandOrientation
            // by sdwidth + width1. This is the positive side, where the Sc calculator uses the
            // negative side.
            var newStart = ((IPoint)com.Location + com.HostOrientation * com.GetDoubleProperty(Colloction.Colloction.OrientationOff)) + com.HandOrientation * (sdwidth + width1);
            var document1 = com.Document;
            var finalists = new List<ICurve>();
            // i adds each hit distance. With Sd at 250 and hits at 100, 100 and 80, i goes to 100,
            // 200 and then 280, and the loop stops.
            for (var i = 0.0; i < finaldistance;)
            {
                var visible = document1.Create.NewLine(document1.Create.NewLocation(newStart, newStart + new Vector3D(0, 0, -height)));
                visible.Visible = false;
                c.TempView3D.InitVisibility(visible);
                finalists.Add(visible);
                var intersectElements = c.TempView3D.Intersect(visible, BriraLin.RAC.Core.Calculate.PropertyAdapter.Element.FilterElementType.BuildElement);
                if (intersectElements.Count > 0)
                {
                
                    var dis = c.TempView3D.GetReferenceIntersector(visible.Location.Point, visible.Normal, 0.01, intersectElements.ToList());
                    // A hit is accepted only between 0 and the section height. Anything else ends
                    // the calculation with a FailResult.
                    if (dis != null && dis.Proximity <= height && dis.Proximity >= 0)
                    {
                        i += dis.Proximity;
                        newStart = newStart - new Vector3D(0, 0, dis.Proximity);
                    }
                    else
                    {
                        return new FailResult("垂直向下没有找到相交的图元");
                    }
                }
                else
                {
                   return new FailResult("垂直向下没有找到相交的图元");
                }
            }
            // The value read before the walk is stored again, and the probes are deleted only
            // after a completed loop.
            com.SetProperty(Property.Sd, finaldistance);
            if (finalists.Count > 0)
                c.TempView3D.Delete(finalists);
            return null;
        }
    }

}
