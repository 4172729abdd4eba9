using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.ValueTypes
{
    /// <summary>
    /// The value types of the parts of a stair kept in a cloud model (runs, landings, bases).
    /// </summary>
    public enum ValueTypeNum
    {
        V3_Stair_ADW_A,
        V12_Stair_ADW_A,
        V3_Stair31_ADW_A,
        V3_Stair32_ADW_A,
        V3_Stair_Landing_B,
        V3_STAIR_LANDING_RM,
        v4_erlws_m_base,
    }

    /// <summary>
    /// A part of a stair in a cloud model, with its values by index.
    /// </summary>
    public abstract class CloudStairPart
    {
        private readonly IDictionary<int, object> _values = new Dictionary<int, object>();

        public dynamic GetPropertyValue(System.Enum index)
        {
            object value;
            return _values.TryGetValue(Convert.ToInt32(index), out value) ? value : null;
        }
    }

    public class V3_Stair_ADW_A : CloudStairPart
    {
        public enum enumBaseConstraint { BaseConstraint = 0 }
        public enum enumTopConstraint { TopConstraint = 1 }
        public enum enumSw { Sw = 2 }
        public enum enumSttz { Sttz = 3 }
        public enum enumStbztc { Stbztc = 4 }
    }

    public class V12_Stair_ADW_A : CloudStairPart
    {
        public enum enumSw { Sw = 2 }
        public enum enumLTPJ { LTPJ = 5 }
        public enum enumLTSC { LTSC = 6 }
    }

    public class V3_Stair31_ADW_A : CloudStairPart
    {
        public enum enumSID31 { SolidId = 0 }
    }

    public class V3_Stair32_ADW_A : CloudStairPart
    {
        public enum enumSID31 { SolidId = 0 }
    }

    /// <summary>
    /// The parts of a stair element in a cloud model: a Revit model keeps none, so none is found.
    /// </summary>
    public static class CloudElement
    {
        public static CloudStairPart GetFirstElementByValueTypeNum(BriraLin.RAC.Core.Calculate.PropertyAdapter.Element element, params ValueTypeNum[] types)
        {
            return null;
        }
    }

    public static class CloudSolidElement
    {
        public static CloudStairPart GetFirstSolidByValueTypeNum(BriraLin.RAC.Core.Calculate.PropertyAdapter.Element element, params ValueTypeNum[] types)
        {
            return null;
        }
    }
}

namespace BriraLin.RvtWrapper.Core.DB
{
    /// <summary>
    /// A boundary loop of a face.
    /// </summary>
    public interface ILoop
    {
        IEnumerable<IEdge> GetEdges();
    }
}

namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{
    /// <summary>
    /// The extra parameters of a stair calculation (each name is its code).
    /// </summary>
    public static class ExtraParameterKeys
    {
        public const string AlignWay = "AlignWay";
        public const string StairLandingThickness = "StairLandingThickness";
        public const string LtjHeightIndex = "LtjHeightIndex";
        public const string StairWidth = "StairWidth";
        public const string NoEnforceValueTypes = "NoEnforceValueTypes";
    }

    /// <summary>
    /// The codes of a stair's values.
    /// </summary>
    public static class P
    {
        public const string Angle = "Angle";
        public const string LouTiLength = "LouTiLength";
        public const string LouTiWide = "LouTiWide";
    }
}

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// What the stair calculators call on the options and elements: time marks, the extra parameters
    /// (the component's values under their keys; 0 where none), the values of a cloud part (its values
    /// by index) and its neighbours (none in a Revit model); an element by id, its values, the
    /// elements it hosts and its type; a face's boundary loops; the plan area under an edge.
    /// </summary>
    public static class StairExtensions
    {
        private static readonly List<string> TimeMarks = new List<string>();

        public static void RecordTimeUsage(this CalculatorOptions c, string mark)
        {
            lock (TimeMarks)
            {
                TimeMarks.Add(DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + mark);
            }
        }

        public static object GetExtraParameter(this CalculatorOptions c, string key)
        {
            var value = c.GetValue(key, true);
            if (value is double)
            {
                return (int)Math.Round((double)value);
            }
            return value ?? (object)0;
        }

        public static dynamic GetElementPropertyValue(this CalculatorOptions c, object element, int index)
        {
            var part = element as CloudStairPart;
            return part == null ? null : part.GetPropertyValue((ValueTypeNum)index);
        }

        /// <summary>
        /// A value of a cloud part by name; none (a Revit model keeps no cloud parts).
        /// </summary>
        public static dynamic GetElementPropertyValue(this CalculatorOptions c, object element, string name)
        {
            return null;
        }

        public static IEnumerable<object> GetNeighborElements(this CalculatorOptions c, object element, params ValueTypeNum[] types)
        {
            return Enumerable.Empty<object>();
        }

        /// <summary>
        /// The element of a unique id in the current model's document; null without it.
        /// </summary>
        public static IElement GetPropertyValue(this string uniqueId, string name)
        {
            var manager = BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>();
            var document = manager == null ? null : manager.Document;
            return document == null || uniqueId == null ? null : document.GetElement(uniqueId);
        }

        /// <summary>
        /// A parameter value of the element by name (a number, else its text); null without it.
        /// </summary>
        public static dynamic GetPropertyValue(this IElement element, string name)
        {
            var parameter = element == null ? null : element.LookupParameter(name);
            if (parameter == null)
            {
                return null;
            }
            return parameter.AsString() ?? (object)parameter.AsDouble();
        }

        /// <summary>
        /// The element's parameter at a place in its list (a number, else its text); null past its end.
        /// </summary>
        public static dynamic GetPropertyValue(this IElement element, int index)
        {
            var parameters = element == null ? null : element.Parameters;
            if (parameters == null || index < 0 || index >= parameters.Count)
            {
                return null;
            }
            return parameters[index].AsString() ?? (object)parameters[index].AsDouble();
        }

        /// <summary>
        /// The family instances hosted by the element.
        /// </summary>
        public static IEnumerable<IElement> GetIndependentHostChildren(this IElement element)
        {
            var manager = BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>();
            var model = manager == null ? null : manager.CurrentModel;
            var instances = model == null ? null : model.ModelComponentManager.GetAllComponentInstances();
            if (element == null || instances == null)
            {
                return Enumerable.Empty<IElement>();
            }
            return instances.Select(i => i.Instance as IFamilyInstance).Where(i => i != null && i.Host != null && i.Host.Id.IntegerValue == element.Id.IntegerValue).Cast<IElement>().ToList();
        }

        /// <summary>
        /// The name of the element's type.
        /// </summary>
        public static string GetSubType(this IElement element)
        {
            var type = element == null || element.Document == null ? null : element.Document.GetElement(element.GetTypeId());
            return type == null ? null : type.Name;
        }

        public static FaceSurface GetSurface(this IFace face)
        {
            return new FaceSurface(face);
        }

        /// <summary>
        /// The area an edge sweeps to the X axis in plan (its part of the enclosed area by the
        /// shoelace rule).
        /// </summary>
        public static double Arc2XyArea(this IEdge edge)
        {
            var points = edge.Tessellate();
            var area = 0.0;
            for (var i = 0; i + 1 < points.Count; i++)
            {
                area += (points[i].X * points[i + 1].Y - points[i + 1].X * points[i].Y) / 2.0;
            }
            return area;
        }

        public static T To<T>(this object value)
        {
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The surface of a face and its boundary loops.
    /// </summary>
    public class FaceSurface
    {
        private readonly IFace _face;

        public FaceSurface(IFace face)
        {
            _face = face;
        }

        public IEnumerable<ILoop> GetBoundaries()
        {
            var loops = new List<ILoop>();
            var edgeLoops = _face.EdgeLoops;
            for (var i = 0; i < edgeLoops.Size; i++)
            {
                loops.Add(new EdgeLoop(edgeLoops.GetItem(i)));
            }
            return loops;
        }

        private class EdgeLoop : ILoop
        {
            private readonly IEdgeArray _edges;

            public EdgeLoop(IEdgeArray edges)
            {
                _edges = edges;
            }

            public IEnumerable<IEdge> GetEdges()
            {
                return _edges.Cast<IEdge>();
            }
        }
    }

    /// <summary>
    /// What the stair calculators share: how a value is set (on the component, as its result), the
    /// height the stair's runs add up to (its box height), and a number as a result.
    /// </summary>
    public abstract partial class BaseCalculator
    {
        protected Func<string, object, InterResult> CashSetPropertyValue(CalculatorOptions c)
        {
            var set = c.SetPropertyValue;
            return (name, value) => set(name, value);
        }

        protected double GetPolymerHeight(CalculatorOptions c)
        {
            var box = c.CurrentInstance == null || c.CurrentInstance.Instance == null ? null : c.CurrentInstance.Instance.get_BoundingBox(null);
            return box == null ? 0.0 : FeetUtils.ToMm(box.Max.Z - box.Min.Z);
        }

        protected InterResult GetCalculationResult(double value)
        {
            return new InterResult(ExportCode, value);
        }
    }
}
