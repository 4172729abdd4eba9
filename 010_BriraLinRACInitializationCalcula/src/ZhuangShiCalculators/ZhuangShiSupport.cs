using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The components a roof decoration's minimum quantities are taken from (by the factors of its
    /// type): the wall and the room component defines; null where the factors name none.
    /// </summary>
    public class GeneralLdByFactorDefinition
    {
        public ComponentDefine Wall { get; set; }

        public ComponentDefine Room { get; set; }
    }

    /// <summary>
    /// The names of the decoration values the roof calculators report.
    /// </summary>
    public static class ModelStatics
    {
        public const string Volume = "Volume";
        public const string ChangDu = "ChangDu";
        public const string MianJi = "MianJi";
    }

    /// <summary>
    /// The parameters of a decoration's element the minimum quantities are given in.
    /// </summary>
    public static class ParameterBuiltIn
    {
        public const string CBM_MIN_MIANJI = "CBM_MIN_MIANJI";
        public const string CBM_MIN_ZHOUCHANG = "CBM_MIN_ZHOUCHANG";
    }

    /// <summary>
    /// The solid a geometry calculation takes: without the openings in it.
    /// </summary>
    public enum GeometrySolidType
    {
        NoOpening,
    }

    /// <summary>
    /// A component's solid measured: its volume, its length (the longer side of its box in plan), its
    /// solid on its lowest floor, each less the solids given; and its coordinate system.
    /// </summary>
    public interface IGeometryCalculator
    {
        double GetVolume(params ISolid[] minus);

        double GetLength(params ISolid[] minus);

        ISolid GetFirstFloorSolid(params ISolid[] minus);

        CoordinateCalculator CoordinateCalculator { get; }
    }

    public class CoordinateCalculator
    {
        private readonly ISolid _solid;

        public CoordinateCalculator(ISolid solid)
        {
            _solid = solid;
        }

        /// <summary>
        /// The coordinate system of the solid's lowest floor: its box; null without a solid.
        /// </summary>
        public CoordinateSystem GetFirstFloorCoordinate()
        {
            var box = _solid == null ? null : _solid.GetBoundingBox();
            return box == null ? null : new CoordinateSystem(box.Min.Z, box.Max.Z);
        }
    }

    public class CoordinateSystem
    {
        public CoordinateSystem(double minZ, double maxZ)
        {
            MinZ = minZ;
            MaxZ = maxZ;
        }

        public double MinZ { get; private set; }
        public double MaxZ { get; private set; }
    }

    /// <summary>
    /// The solid calculation of a component (its element's solids joined).
    /// </summary>
    internal class SolidGeometryCalculator : IGeometryCalculator
    {
        private readonly ISolid _solid;

        public SolidGeometryCalculator(ISolid solid)
        {
            _solid = solid;
            CoordinateCalculator = new CoordinateCalculator(solid);
        }

        public CoordinateCalculator CoordinateCalculator { get; private set; }

        public double GetVolume(params ISolid[] minus)
        {
            var solid = GetFirstFloorSolid(minus);
            return solid == null ? 0.0 : solid.Volume;
        }

        public double GetLength(params ISolid[] minus)
        {
            var solid = GetFirstFloorSolid(minus);
            var box = solid == null ? null : solid.GetBoundingBox();
            return box == null ? 0.0 : Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y);
        }

        public ISolid GetFirstFloorSolid(params ISolid[] minus)
        {
            if (_solid == null || minus == null || minus.Length == 0)
            {
                return _solid;
            }
            var booleans = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Utilities.IBooleanOperationsUtils>();
            return minus.Where(m => m != null).Aggregate(_solid, (solid, m) => booleans.ExecuteBooleanOperation(solid, m, BooleanOperationsType.Difference));
        }
    }

    /// <summary>
    /// A choice filled for a decoration: the items offered, the one chosen, and the choice of the
    /// next level.
    /// </summary>
    public class ListBoxValue
    {
        public ListBoxValue(IList<string> items, string selected, ListBoxValue next)
        {
            Items = items;
            Selected = selected;
            Next = next;
        }

        public IList<string> Items { get; private set; }

        public string Selected { get; private set; }

        public ListBoxValue Next { get; private set; }
    }

    /// <summary>
    /// The areas a decoration is placed in: the levels of the model (first level) and its rooms
    /// (second level).
    /// </summary>
    public static class TableDictionary
    {
        public static IList<string> GetFirstLevelArea(CalculationContext context, ComponentType type)
        {
            return ElementNames(context, "OST_Levels");
        }

        public static IList<string> GetSecondLevelArea(CalculationContext context)
        {
            return ElementNames(context, "OST_Rooms");
        }

        private static IList<string> ElementNames(CalculationContext context, string category)
        {
            var document = context == null ? null : context.Document;
            if (document == null)
            {
                return new List<string>();
            }
            var creation = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
            var builtIn = (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), category);
            return creation.NewCollector(document).OfCategory(builtIn).WhereElementIsNotElementType()
                .ToElements().Select(e => e.Name).Where(n => !string.IsNullOrEmpty(n)).Distinct().ToList();
        }
    }

    /// <summary>
    /// Fills the choices of a decoration's area: the first level with the second (or the final
    /// value) under it; the fourth level (the component's own) with the project results handed in.
    /// </summary>
    public static class InitHelper
    {
        public static ListBoxValue FillFirstLevelAreaListBox(CalculationContext context, IList<string> firstLevel, ListBoxValue next)
        {
            return new ListBoxValue(firstLevel, next == null ? null : next.Selected, next);
        }

        public static ListBoxValue FillFirstLevelAreaListBox(CalculationContext context, IList<string> firstLevel, string final)
        {
            return new ListBoxValue(firstLevel, final, null);
        }

        public static ListBoxValue FillSecondLeveListBox(CalculationContext context, IList<string> secondLevel, string final)
        {
            return new ListBoxValue(secondLevel, final, null);
        }

        /// <summary>
        /// The fourth level: the component's own value, offered alone (the project results and their
        /// services, where handed in, add the component's element, code, project and name).
        /// </summary>
        public static ListBoxValue SetForthLevelAreaCombobox(CalculationContext context, object resultJArray, object rdbServices, ComponentType type,
            string final, int elementId, string componentCode, Guid projectId, string componentName)
        {
            var items = new List<string> { final };
            if (resultJArray != null && rdbServices != null)
            {
                items.Add(string.Join("|", elementId, componentCode, projectId, componentName));
            }
            return new ListBoxValue(items, final, null);
        }
    }

    /// <summary>
    /// The element of a floor as the floor calculators measure it (m², m).
    /// </summary>
    public class Element
    {
        private readonly IElement _element;

        public Element(IElement element)
        {
            _element = element;
        }

        /// <summary>
        /// The area of its top faces (its effective floor area).
        /// </summary>
        public double GetEffectiveFloorArea(bool top)
        {
            return Faces(top ? 1.0 : -1.0).Sum(f => f.Area) * 0.3048 * 0.3048;
        }

        /// <summary>
        /// The area inside its outline (its bottom face).
        /// </summary>
        public double GetFloorOutlineArea()
        {
            return GetEffectiveFloorArea(false);
        }

        /// <summary>
        /// The curves of its outline (the outer loop of its bottom face).
        /// </summary>
        public IList<ICurve> GetFloorOutlines()
        {
            var face = Faces(-1.0).OrderByDescending(f => f.Area).FirstOrDefault();
            var loops = face == null ? null : face.GetEdgesAsCurveLoops();
            return loops == null || loops.Count == 0 ? new List<ICurve>() : loops[0].ToList();
        }

        private IEnumerable<IFace> Faces(double z)
        {
            return BriraLin.RAC.Geometry.GeometryUtils.GetSolids(_element).SelectMany(s => s.Faces.Cast<IFace>())
                .Where(f => Math.Abs(f.ComputeNormal(f.GetBoundingBox().Min).Z - z) < 1e-6);
        }
    }

    /// <summary>
    /// The elements of the components of the current model.
    /// </summary>
    public static class RACDoc
    {
        public static Element GetElement(Guid componentId)
        {
            var manager = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>();
            var model = manager == null ? null : manager.CurrentModel;
            var instance = model == null ? null : model.ModelComponentManager.GetComponentInstance(componentId);
            return instance == null || instance.Instance == null ? null : new Element(instance.Instance);
        }
    }

    /// <summary>
    /// Measures of the solids the roof decorations take (internal units).
    /// </summary>
    public static class DecorationSolidExtensions
    {
        /// <summary>
        /// The solid's outline projected down to a height (its plan extent as a thin slab there); the
        /// length is the longer side of the plan.
        /// </summary>
        public static ISolid ProjectDownToPlane(this ISolid solid, double z, out double length)
        {
            var box = solid.GetBoundingBox();
            length = Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y);
            return BriraLin.RAC.Core.RevitUtilities.SolidOperationUtils.CreateBox(new XYZ(box.Min.X, box.Min.Y, z), new XYZ(box.Max.X, box.Max.Y, z + 0.00328083989501312));
        }

        /// <summary>
        /// The area of the solid's upward faces whose height lies in a range.
        /// </summary>
        public static double GetTotalBoundedInZRange(this ISolid solid, double from, double to)
        {
            return UpFacesInRange(solid, from, to).Sum(f => f.Area);
        }

        /// <summary>
        /// The area of the largest of the solid's upward faces whose height lies in a range.
        /// </summary>
        public static double GetMaxBoundedInZRange(this ISolid solid, double from, double to)
        {
            var faces = UpFacesInRange(solid, from, to).ToList();
            return faces.Count == 0 ? 0.0 : faces.Max(f => f.Area);
        }

        /// <summary>
        /// The perimeter of the solid's largest downward face; the count of its loops is given out.
        /// </summary>
        public static double CalculatePerimeter(this ISolid solid, int loop, out int loops)
        {
            var face = solid.Faces.Cast<IFace>().Where(f => f.ComputeNormal(f.GetBoundingBox().Min).Z < -1.0 + 1e-6)
                .OrderByDescending(f => f.Area).FirstOrDefault();
            var curveLoops = face == null ? new List<ICurveLoop>() : face.GetEdgesAsCurveLoops();
            loops = curveLoops.Count;
            return loop < curveLoops.Count ? curveLoops[loop].Sum(c => c.Length) : 0.0;
        }

        private static IEnumerable<IFace> UpFacesInRange(ISolid solid, double from, double to)
        {
            return solid.Faces.Cast<IFace>().Where(f =>
            {
                var min = f.GetBoundingBox().Min;
                var normal = f.ComputeNormal(min);
                var z = f.Evaluate(min).Z;
                return Math.Abs(normal.Z - 1.0) < 1e-6 && z >= from - 1e-9 && z <= to + 1e-9;
            });
        }
    }
}
