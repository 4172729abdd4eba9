/*
 * Walks down from a point half the thickness off the component's location with hidden vertical
 * probe lines until the hit distances add up to the stored Vc value. It then writes Vc back and
 * removes the probes from the temporary 3D view. Unlike the Sc and Sd calculators, it does not
 * check whether the value is set and does not bound the probes by the section box height. It
 * returns a FailResult when no qualifying face is found or a probe hits nothing.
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
    /// components under "VC".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GouCao, "VC")]
    public class GouCaoCalculatorVc : BaseCalculator, IInitializationCalculator
    {
         
        public InterResult Calculate(CalculatorOptions c)
        {
            var component = c.Element;
            var geometry = (IPoint)component.Location;
            Vector3D direction = new Vector3D(0, 1, 0);
            var thickness = component.GetDoubleProperty(Property.Thickness);
            var width = component.GetBorderDistance(Property.B);
            IPlane plane = null;
            if (component.IsOut())
            {
                // For an out component the plane faces +Y and sits half the B border distance back
                // along Y. For example, a width of 400 puts its origin 200 lower in Y.
                var planeOrigin = geometry - direction * width / 2;
                var document = component.Document;
                plane = document.Create.NewPlane(planeOrigin, direction);
            }
            else
            {
                // Otherwise the plane is the FESW border plane facing forward.
                plane = component.GetBorderPlane(Property.FESW, Direction.FaceForward);
            }
            var baseGeometry = c.GeometryProvider.GetBaseGeometry(component);
            // A candidate face is kept only if its element has type flag 1 and the face
            // normal is perpendicular to the plane normal.
            var perpendicularPlanes = baseGeometry.Gets<IPlane>().Where(e => new IElement(e.Reference.ElementId).GetIntProperty(EProperty.水平及垂直梁和板类型) == 1 & e.Normal.IsPerpendicularityVector(plane.Normal));
            if (perpendicularPlanes.Count() == 0)
                return new FailResult("未找到与定位夹面垂直的面计算相应的点位置");
            // The first qualifying face serves only to check that its element is valid.
            var perpendicularPlane = perpendicularPlanes.First();
            var element = new IElement(perpendicularPlane.Reference.ElementId);
            if (element.IsInvalid())
                return new FailResult("未找到与定位夹面垂直的面计算相应的点位置");

            var finaldistance = component.GetDoubleProperty(Property.Vc);
            // The start moves against HandOrientation by half the thickness, e.g. 200 for a
            // thickness of 400, then along HostOrientation by OrientationOff.
            var newStart = ((IPoint)component.Location + component.HandOrientation * -thickness / 2) + component.HostOrientation * component.GetDoubleProperty(Colloction.Colloction.OrientationOff);
            var document1 = component.Document;
            var finalists = new List<ICurve>();
            for (var i = 0.0; i < finaldistance;)
            {
                // Each probe reaches int.MaxValue down, so any hit below it is in range.
                var visible = document1.Create.NewLine(document1.Create.NewLocation(newStart, newStart + new Vector3D(0, 0, -int.MaxValue)));
                visible.Visible = false;
                c.TempView3D.InitVisibility(visible);
                finalists.Add(visible);
                var intersectElements = c.TempView3D.Intersect(visible, BriraLin.RAC.Core.Calculate.PropertyAdapter.Element.FilterElementType.BuildElement);
                if (intersectElements.Count > 0)
                {
                    var dis = c.TempView3D.GetReferenceIntersector(visible.Location.Point, visible.Normal, 0.01, intersectElements.ToList());
                    // A hit counts when its distance is at least zero and below int.MaxValue.
                    if (dis != null && dis.Proximity < int.MaxValue && dis.Proximity >= 0)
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
            // Vc is stored again with the value read before the walk.
            c.Element.SetProperty(Property.Vc, finaldistance);
            if (finalists.Count > 0)
                c.TempView3D.Delete(finalists);
            return null;
        }
    }
}
