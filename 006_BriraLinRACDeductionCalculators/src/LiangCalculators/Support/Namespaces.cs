using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.GeometryInterface
{
    /// <summary>
    /// The names of the settings a deduction rule gives the beam calculators.
    /// </summary>
    public static class EvaluateProperty
    {
        public const string Width = "Width";
        public const string Height = "Height";
        public const string Up = "Up";
        public const string Low = "Low";
        public const string Thickness = "Thickness";
        public const string PiecewiseType = "PiecewiseType";
    }

    /// <summary>
    /// What a component define is for (its description): the kinds of slab and beam pieces.
    /// </summary>
    public static class ComponentCalcType
    {
        public const string SlbBdbpmbmwDk = "SlbBdbpmbmwDk";
        public const string SklbTxw = "SklbTxw";
        public const string SklbJjw = "SklbJjw";
        public const string SklbDjw = "SklbDjw";
        public const string SklbBdbpmbmw = "SklbBdbpmbmw";
    }

    /// <summary>
    /// The kind of a piece of a component cut into pieces.
    /// </summary>
    public enum PieceWiseType
    {
        None = 0,
        Corridor
    }

    /// <summary>
    /// Finds what may be deducted from an instance.
    /// </summary>
    public static class DeductContext
    {
        /// <summary>
        /// The components meeting the instance whose define is of the given description and that
        /// pass the condition.
        /// </summary>
        public static List<ModelInstance> Deductable(string description, ModelInstance instance, Func<ModelInstance, bool> condition)
        {
            return CurrentModel.GetIntersectComponents(instance)
                .Where(c => c.ComponentDef != null && c.ComponentDef.Description == description && condition(c)).ToList();
        }
    }
}

namespace BriraLin.RAC.Core.DB.Parameter
{
    /// <summary>
    /// The names of parameters the calculators read.
    /// </summary>
    public static class ParameterConstants
    {
        /// <summary>The parameter naming a beam's 2D drawing instance.</summary>
        public const string Hxeip2d = "Hxeip2d";
    }
}

namespace BriraLin.RAC.Core.DB.Helpers
{
    /// <summary>
    /// The names of the properties every component has.
    /// </summary>
    public static class NecessaryProperty
    {
        public const string Name = "Name";
    }
}

namespace BriraLin.RAC.Core.DB.Component.Options
{
    /// <summary>
    /// The names and rules of the ring-beam calculators: the codes that mark the components they
    /// take, and how a model report is read from a result.
    /// </summary>
    public static class Constant
    {
        public const string VKNQV = "VKNQV";
        public const string VKWQV = "VKWQV";

        /// <summary>The value the model reports for the result (its value).</summary>
        public static double GetModelReport(InterResult result)
        {
            return result.Value;
        }

        /// <summary>The area of the result.</summary>
        public static double GetArea(InterResult result)
        {
            return result.QuantityUnit.Area;
        }

        /// <summary>Whether the named component is made from the model report (not a revision of it).</summary>
        public static bool IsModelReportCreate(string name)
        {
            return !string.IsNullOrEmpty(name) && !IsReviseModelReport(name);
        }

        /// <summary>Whether the named component revises the model report (its name says 修正).</summary>
        public static bool IsReviseModelReport(string name)
        {
            return !string.IsNullOrEmpty(name) && name.Contains("修正");
        }

        /// <summary>The result's value as text.</summary>
        public static string GetPropertyValue(InterResult result)
        {
            return result.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// Reads property filters.
    /// </summary>
    public static class CalUtils
    {
        /// <summary>The filter of "name=pattern;..." (the scope is not used).</summary>
        public static PropertyFilter GetPropertyAnalyze(string expression, string scope)
        {
            return new PropertyFilter(expression);
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Shape
{
    /// <summary>
    /// The component models of the current model.
    /// </summary>
    public static class CacheManager
    {
        /// <summary>One entry per instance of the current model.</summary>
        public static IList<ComponentModel> GetComponentModels()
        {
            return CurrentModel.Instances.Select(i => new ComponentModel(i)).ToList();
        }
    }

    /// <summary>
    /// A component model: its instance.
    /// </summary>
    public class ComponentModel
    {
        public ComponentModel(ModelInstance component)
        {
            Component = component;
        }

        public ModelInstance Component { get; private set; }
    }

    /// <summary>
    /// Geometry queries.
    /// </summary>
    public static class GeometryUtil
    {
        public static GeometryHelperQueries GeometryHelper
        {
            get { return new GeometryHelperQueries(); }
        }
    }

    public class GeometryHelperQueries
    {
        /// <summary>
        /// Where the segment from the point along the vector meets the face (none without a face).
        /// </summary>
        public IList<XYZ> GetIntersections(IFace face, XYZ point, XYZ vector, bool unbound)
        {
            var points = new List<XYZ>();
            var creation = BriraLin.Framework.MefContainer.Container == null ? null
                : BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<ICreationApplication>();
            if (face == null || creation == null)
            {
                return points;
            }
            var line = unbound ? creation.NewLineUnbound(point, vector) : creation.NewLineBound(point, point + vector);
            IIntersectionResultArray results;
            if (face.Intersect(line, out results) == SetComparisonResult.Overlap && results != null)
            {
                for (var i = 0; i < results.Size; i++)
                {
                    points.Add(results.get_Item(i).XYZPoint);
                }
            }
            return points;
        }
    }

    /// <summary>
    /// The faces of an element's solid.
    /// </summary>
    public class PartialGeometry
    {
        private readonly IElement _element;

        public PartialGeometry(IElement element)
        {
            _element = element;
        }

        /// <summary>The lowest face of the element's solid that looks down, or null.</summary>
        public IFace GetBottomFace()
        {
            var solid = _element == null ? null : _element.Solid();
            return solid == null || solid.Faces == null ? null
                : solid.Faces.Cast<IFace>().Where(f => f.CalcDFaceResult() == IDFace.Bottom)
                    .OrderBy(f => FaceUtils.GetFaceCenter(f).Z).FirstOrDefault();
        }
    }

    public static class ShapeExtensions
    {
        /// <summary>The faces of the element's solid.</summary>
        public static PartialGeometry PartialGeometry(this IElement element)
        {
            return new PartialGeometry(element);
        }

        /// <summary>The direction as a vector (itself).</summary>
        public static XYZ AsVector3D(this XYZ direction)
        {
            return direction;
        }
    }
}
