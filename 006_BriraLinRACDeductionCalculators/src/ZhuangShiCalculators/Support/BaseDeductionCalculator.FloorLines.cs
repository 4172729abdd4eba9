using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// The lines a floor finish's door openings are stretched to: the floor's line along a wall, the
    /// widths of the wall's layers, the component beside a wall.
    /// </summary>
    public partial class BaseDeductionCalculator
    {
        /// <summary>
        /// The component meeting the product on the side (the one named so, when a name is given), with its frame:
        /// origin at its lowest corner, along the product's wall, up, and across; null when none is there.
        /// </summary>
        protected OuterComponent GetOuterComponent(Guid productId, string name, CalculationContext context, CompDir direction)
        {
            var product = context.InsProvider.GetInsById(productId);
            var wall = product == null ? null : context.RvtProvider.GetRevitInstanceById(productId) as Wall;
            if (wall == null)
            {
                return null;
            }
            var outer = CurrentModel.GetIntersectComponents(product).FirstOrDefault(c =>
                (name == null || c.Name == name) && RevitProviderExtensions.SideOf(wall, context.RvtProvider.GetRevitInstanceById(c.Id)) == direction);
            var box = outer == null ? null : RevitProviderExtensions.BoxOf(context.RvtProvider.GetRevitInstanceById(outer.Id));
            if (box == null)
            {
                return null;
            }
            var line = ((LocationCurve)wall.Location).Curve;
            var along = (line.GetEndPoint(1) - line.GetEndPoint(0)).Normalize();
            return new OuterComponent
            {
                Instance = outer,
                LocationPointyz = new LocationFrame { Origin = box.Min, XAxis = along, YAxis = XYZ.BasisZ, ZAxis = along.CrossProduct(XYZ.BasisZ) }
            };
        }

        /// <summary>
        /// The widths (feet) of the wall's layers: its exterior shell (the front's), its interior shell (the
        /// back's) and its core.
        /// </summary>
        protected Tuple<double, double, double> GetDirWidth(Wall wall, string fname, string bname, string lname, string rname)
        {
            var cs = wall.GetCompoundStructure();
            var front = RevitProviderExtensions.ShellWidth(cs, ShellLayerType.Exterior);
            var back = RevitProviderExtensions.ShellWidth(cs, ShellLayerType.Interior);
            return Tuple.Create(front, back, cs.GetWidth() - front - back);
        }

        /// <summary>
        /// The floor's line along the wall on the side of the component named (the front when none of that name
        /// meets the wall): the wall's face on that side moved out by the side's width, at the top of the floor's
        /// structure over the wall's bottom, carried past the ends that have a component beside them by the core width.
        /// </summary>
        protected PlaneCurve GetFloorPlaneLinesWithPadFocFlag0Or2(Wall wall, string sideName, string lname, string rname, CompoundStructure floorStructure, double sideWidth, double coreWidth)
        {
            var line = ((LocationCurve)wall.Location).Curve;
            var start = line.GetEndPoint(0);
            var along = (line.GetEndPoint(1) - start).Normalize();
            var sides = CurrentModel.Instances.Where(c => c.Name == sideName)
                .Select(c => RevitProviderExtensions.SideOf(wall, new RevitProvider().GetRevitInstanceById(c.Id)));
            var across = wall.Orientation.Multiply(sides.Contains(CompDir.BACK) && !sides.Contains(CompDir.FORTH) ? -1.0 : 1.0);
            var box = RevitProviderExtensions.BoxOf(wall);
            var lift = XYZ.BasisZ.Multiply((box == null ? start.Z : box.Min.Z) - start.Z + floorStructure.GetWidth());
            var offset = across.Multiply(wall.Width / 2.0 + sideWidth) + lift;
            var a = start + offset - (lname == null ? XYZ.Zero : along.Multiply(coreWidth));
            var b = line.GetEndPoint(1) + offset + (rname == null ? XYZ.Zero : along.Multiply(coreWidth));
            return new PlaneCurve(new List<XYZ> { a, b }, false);
        }

        /// <summary>
        /// The floor's line in its own section (across X, up Y): from the front side's width and half the core
        /// before the wall to the back side's and half the core after it, at the top of the floor's structure.
        /// </summary>
        protected PlaneCurve GetFloorPlaneLinesWithPadFocFlag1Or_1(CompoundStructure floorStructure, double frontWidth, double backWidth, double coreWidth)
        {
            var top = floorStructure.GetWidth();
            return new PlaneCurve(new List<XYZ> { new XYZ(-(frontWidth + coreWidth / 2.0), top, 0), new XYZ(backWidth + coreWidth / 2.0, top, 0) }, true);
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// Whether the join counts for a finish of the kind: the finish is of that kind (any for none), the
        /// joined component is another one of the model, and the join gives the named value.
        /// </summary>
        public static bool IsValideJoinedComponent(ModelInstance host, InstanceJoin join, ComponentType type, string propertyName)
        {
            return host != null && join != null && join.JoinedProduct != host.Id
                   && (type == ComponentType.Null || host.ComponentType == type)
                   && CurrentModel.Instances.Any(c => c.Id == join.JoinedProduct)
                   && join.Result.Any(r => r.PropertyName == propertyName);
        }
    }
}
