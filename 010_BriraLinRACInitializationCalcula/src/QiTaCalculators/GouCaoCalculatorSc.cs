/*
 * Walks down from an offset point on the component with hidden vertical probe lines until the hit
 * distances add up to the stored Sc value. It then writes Sc back and removes the probes from the
 * temporary 3D view. It returns null with no work when Sc or SDS2 is unset. It returns a
 * FailResult when no qualifying perpendicular face exists or when a probe hits nothing below.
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
    /// components under "SC".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GouCao, "SC")]
    public class GouCaoCalculatorSc : BaseCalculator, IInitializationCalculator
    {
         
        public InterResult Calculate(CalculatorOptions c)
        {
            var scProp = c.Element.GetDoubleProperty(Property.Sc);
            // Calculation runs only when Sc is set. An unset Sc (Int32.MaxValue) is left as it is,
            // as an unset SDS2 is below.
            if (scProp >= Int32.MaxValue)
                return null;


            var com = c.Element;

            var scwidth = com.GetBorderDistance(Property.SDSW);

            double width2 = com.GetDoubleProperty(Property.SDS2);
            if (width2 == Int32.MaxValue)
                return null;


            var geometry = (IPoint)com.Location;

            var height = c.TempView3D.SectionBox.Max.Z - c.TempView3D.SectionBox.Min.Z;
            var _direction = new Vector3D(0, 0, 1);

            IPlane locatingPlane = null;
            if (com.IsOut())
            {
                var document2 = com.Document;
                // For an out component the locating plane is horizontal and sits width2 * 10 below
                // the location. For example, a width2 of 2.5 puts it 25 lower.
                locatingPlane = document2.Create.NewPlane(geometry - _direction * width2 * 10, _direction);
            }
            else
            {
                // Otherwise the plane comes from the component border whose name is built from the
                // ordering call plus "洞口".
                locatingPlane = com.GetBorderPlane(Utils.XLOrderByMethod(EProperty.水平方向, EProperty.水平放置模式, EProperty.BootOFF3) + "洞口", Direction.FaceForward);
            }
            var basegeo = c.GeometryProvider.GetBaseGeometry(com);
            var perpendicularPlanes = basegeo.Gets<IPlane>().Where(e => new IElement(e.Reference.ElementId).GetIntProperty(EProperty.水平及垂直梁和板类型) == 1 & e.Normal.IsPerpendicularityVector(locatingPlane.Normal));
            if (perpendicularPlanes.Count() == 0)
                return new FailResult("未找到与定位夹面垂直的面计算相应的点位置");
            // Only the first matching face is taken, and it serves only to check that its element
            // is valid before the walk starts.
            var perpendicularPlane = perpendicularPlanes.First();
            var element = new IElement(perpendicularPlane.Reference.ElementId);
            if(element.IsInvalid())
                return new FailResult("未找到与定位夹面垂直的面计算相应的点位置");

            var finaldistance = com.GetDoubleProperty(Property.Sc);
            // The start is the location moved along HostOrientation by the OrientationOff
            // property, then against HandOrientation by scwidth + width2. For example, 10 + 5
            // moves it 15 the opposite way from the Sd calculator.
            var newStart = ((IPoint)com.Location + com.HostOrientation * com.GetDoubleProperty(Colloction.Colloction.OrientationOff)) + com.HandOrientation * -(scwidth + width2);
            var document1 = com.Document;
            var finalists = new List<ICurve>();
            // The counter i grows only by each hit distance. With Sc at 300 and hits at 120 and
            // then 200, i goes to 120 and then 320, and the loop ends with the start 320 lower.
            for (var i = 0.0; i < finaldistance;)
            {
                // Each probe runs straight down for the section box height, so any hit farther
                // away than that height fails the check below.
                var visible = document1.Create.NewLine(document1.Create.NewLocation(newStart, newStart + new Vector3D(0, 0, -height)));
                visible.Visible = false;
                c.TempView3D.InitVisibility(visible);
                finalists.Add(visible);
                var intersectElements = c.TempView3D.Intersect(visible, BriraLin.RAC.Core.Calculate.PropertyAdapter.Element.FilterElementType.BuildElement);
                if (intersectElements.Count > 0)
                {

                    var dis = c.TempView3D.GetReferenceIntersector(visible.Location.Point, visible.Normal, 0.01, intersectElements.ToList());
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
            // Sc is written back with the value read before the walk, and the probe lines are
            // deleted only when the loop finishes.
            com.SetProperty(Property.Sc, finaldistance);
            if (finalists.Count > 0)
                c.TempView3D.Delete(finalists);
            return null;
        }
    }
     
}
