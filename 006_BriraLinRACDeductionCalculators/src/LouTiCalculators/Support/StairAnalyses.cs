using System;
using System.Diagnostics;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    public static class StairUnits
    {
        /// <summary>A length in feet (the model's unit) in metres.</summary>
        public static double FootToM(this double feet)
        {
            return feet * 0.3048;
        }
    }

    public static class StairElements
    {
        /// <summary>The Revit element the wrapper stands for (null when it wraps none).</summary>
        public static object InnerElement(this IElement element)
        {
            var inner = element == null ? null : element.GetType().GetProperties()
                .FirstOrDefault(p => typeof(Autodesk.Revit.DB.Element).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0);
            return inner == null ? null : inner.GetValue(element, null);
        }

        /// <summary>The element of the document with the Revit id (null when none has it).</summary>
        public static IElement GetElement(this IDocument document, Autodesk.Revit.DB.ElementId id)
        {
            return id == null ? null : document.GetAllElements().FirstOrDefault(e => e.Id.IntegerValue == id.IntegerValue);
        }

        public static int AsInteger(this IElementId id)
        {
            return id.IntegerValue;
        }
    }

    /// <summary>A roof among the deducted components, whether it slopes (a roof the model makes is a plain component).</summary>
    public class RoofInstanceData : ModelInstance
    {
        /// <summary>Whether the roof slopes: its solid has a top face that is not level.</summary>
        public bool IsSlopeType
        {
            get
            {
                var solid = Solid;
                return solid != null && solid.Faces.OfType<IPlanarFace>().Any(f => f.Normal.Z > 1e-6 && f.Normal.Z < 1.0 - 1e-6);
            }
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        private readonly Stopwatch _traceWatch = Stopwatch.StartNew();

        /// <summary>Traces a step of the calculation with the time since the calculator was made.</summary>
        protected void TraceTime(string step)
        {
            Trace.WriteLine(string.Format("{0}: {1} ms", step, _traceWatch.ElapsedMilliseconds));
        }

        /// <summary>The document of the component being deducted from (null without one).</summary>
        protected IDocument Document
        {
            get { return Compoent == null || Compoent.Instance == null ? null : Compoent.Instance.Document; }
        }

        /// <summary>Whether the element is a wall lining: a wall whose type is a waterproofing (防水) layer.</summary>
        protected bool IsWallCover(Autodesk.Revit.DB.Element element)
        {
            var wall = element as Autodesk.Revit.DB.Wall;
            return wall != null && wall.WallType != null && (wall.WallType.Name ?? string.Empty).Contains("防水");
        }
    }
}
