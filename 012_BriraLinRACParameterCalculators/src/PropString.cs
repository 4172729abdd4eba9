using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators
{
    /// <summary>
    /// The keys under which the parameter calculators read and write a result's named values
    /// (InterResult.GetPropValue, SetDoubleDic, SetStrDic); each member carries its key
    /// (GetAttrValue).
    /// </summary>
    public enum PropString
    {
        /// <summary>计算器: the calculator that set the values.</summary>
        [PropKey("OCCurrentCalculator")] OCCurrentCalculator,
        /// <summary>底边1: the first bottom edge.</summary>
        [PropKey("CalFloorEdge1")] CalFloorEdge1,
        /// <summary>底边2: the second bottom edge.</summary>
        [PropKey("CalFloorEdge2")] CalFloorEdge2,
        /// <summary>侧边坡度宽度: the width of the side slope.</summary>
        [PropKey("SideSlopeWidth")] SideSlopeWidth,
        /// <summary>修边长度: the length of the trimming.</summary>
        [PropKey("FiniteLength")] FiniteLength,
        /// <summary>修边坡度宽度: the slope width of the trimming.</summary>
        [PropKey("FiniteSlopeWidth")] FiniteSlopeWidth,
        /// <summary>面: the faces measured (a list of IFace).</summary>
        [PropKey("FaceObj")] FaceObj,
        /// <summary>模板侧边周长: the formwork's side perimeter.</summary>
        [PropKey("TemplateSidePerimeter")] TemplateSidePerimeter,
        /// <summary>模板底面积: the formwork's bottom area.</summary>
        [PropKey("TemplateFloorArea")] TemplateFloorArea,
        /// <summary>修边模板面积: the trimming formwork's area.</summary>
        [PropKey("TemplateFinishingArea")] TemplateFinishingArea,
        /// <summary>模板面积: the formwork's area.</summary>
        [PropKey("TemplateArea")] TemplateArea,
        /// <summary>体积: the volume.</summary>
        [PropKey("ModelVolume")] ModelVolume,
    }

    /// <summary>
    /// The key a PropString member stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PropKeyAttribute : Attribute
    {
        public PropKeyAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }

    public static class PropStringExtensions
    {
        /// <summary>
        /// The key the member carries (its name when it carries none).
        /// </summary>
        public static object GetAttrValue(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var key = field == null ? null : (PropKeyAttribute)Attribute.GetCustomAttribute(field, typeof(PropKeyAttribute));
            return key == null ? value.ToString() : key.Key;
        }
    }

    /// <summary>
    /// Helpers of the parameter calculators.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// The constraint the component is calculated under in its table: the name of its type
        /// (its define); empty without a component or a type.
        /// </summary>
        public static string GetConstraintByOpts(CalculatorOptions options)
        {
            var instance = options == null ? null : options.CurrentInstance;
            return instance == null || instance.ComponentDef == null ? string.Empty : instance.ComponentDef.Name ?? string.Empty;
        }
    }

    public static class FaceListExtensions
    {
        /// <summary>
        /// The area of the face at the index of the list.
        /// </summary>
        public static double GetFaceArea(this IList<IFace> faces, int index)
        {
            return faces[index].Area;
        }
    }

    /// <summary>
    /// Which way the face sought faces.
    /// </summary>
    public enum FaceFinderOrientation
    {
        Top,
        Buttom,
    }

    public static class GlobalConstants
    {
        /// <summary>
        /// Model area units (mm²) in a square metre.
        /// </summary>
        public const double toSquareMeter = 1000000.0;
    }

    public static class FaceUtil
    {
        /// <summary>
        /// Of the faces facing the orientation (their normal's Z below zero for the bottom, above
        /// for the top), those lowest (or highest) are taken; of their outer loops (each face's
        /// largest loop) the largest area is returned; 0 without such a face.
        /// </summary>
        public static double GetFaceMaxComponentCountourMaxLoopArea(IList<IFace> faces, FaceFinderOrientation orientation)
        {
            const double tolerance = 1e-6;
            var facing = faces.OfType<IPlanarFace>()
                .Where(f => orientation == FaceFinderOrientation.Buttom ? f.Normal.Z < -tolerance : f.Normal.Z > tolerance)
                .ToList();
            if (facing.Count == 0)
            {
                return 0.0;
            }
            var level = orientation == FaceFinderOrientation.Buttom ? facing.Min(f => f.Origin.Z) : facing.Max(f => f.Origin.Z);
            return facing.Where(f => Math.Abs(f.Origin.Z - level) < 1.0)
                .Select(f => f.GetEdgesAsCurveLoops().Select(l => Core.RevitUtilities.PolygonHelper.GetArea(l)).DefaultIfEmpty(0.0).Max())
                .Max();
        }
    }
}
