using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.General;

namespace BriraLin.RvtWrapper.Core.General
{
    /// <summary>
    /// Elements of a kind, to look up in a document.
    /// </summary>
    public class ElementFilter
    {
        private Type type = typeof(IElement);

        public ElementFilter OfClass(Type elementType)
        {
            type = elementType;
            return this;
        }

        public bool Passes(IElement element)
        {
            return element != null && type.IsInstanceOfType(element);
        }
    }

    /// <summary>
    /// A direction (a unit vector) in the model.
    /// </summary>
    public class Vector
    {
        public Vector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public XYZ ToXYZ()
        {
            return new XYZ(X, Y, Z);
        }

        /// <summary>
        /// The angle between the two directions (0 to π).
        /// </summary>
        public double AngleBetween(Vector other)
        {
            return ToXYZ().AngleTo(other.ToXYZ());
        }

        /// <summary>
        /// The plan direction at the angle from the X axis, turned about this (vertical) direction.
        /// </summary>
        public Vector CrossProduct(double angle)
        {
            return new Vector(Math.Cos(angle), Math.Sin(angle), 0);
        }

        /// <summary>
        /// The angle of the direction in plan from the X axis.
        /// </summary>
        public double AngleAgainstXAxis()
        {
            return Math.Atan2(Y, X);
        }
    }

    /// <summary>
    /// The plane a face lies in: its origin, its X and normal (Z) directions, and a point picked on
    /// it (its first edge's start).
    /// </summary>
    public class FacePlane
    {
        private readonly XYZ origin;

        public FacePlane(XYZ origin, XYZ xVec, XYZ normal, XYZ pickPoint)
        {
            this.origin = origin;
            XVec = xVec.ToVector();
            ZVec = normal.ToVector();
            PickPoint = pickPoint;
        }

        public Vector XVec { get; private set; }

        public Vector ZVec { get; private set; }

        public XYZ PickPoint { get; private set; }

        public XYZ GetOrigin()
        {
            return origin;
        }
    }

    /// <summary>
    /// A straight piece of a curve, from its start in its direction.
    /// </summary>
    public class SketchLine
    {
        public SketchLine(XYZ startPoint, XYZ endPoint)
        {
            StartPoint = startPoint;
            Direction = endPoint.Subtract(startPoint).Normalize();
        }

        public XYZ StartPoint { get; private set; }

        public XYZ Direction { get; private set; }
    }

    /// <summary>
    /// The wrapper types' helpers the mould placement uses.
    /// </summary>
    public static class WrapperExtensions
    {
        public static T As<T>(this object value) where T : class
        {
            return value as T;
        }

        /// <summary>
        /// The value; an exception with the message when there is none.
        /// </summary>
        public static T NotNull<T>(this T value, string message) where T : class
        {
            if (value == null) throw new InvalidOperationException(message);
            return value;
        }

        public static Vector ToVector(this XYZ point)
        {
            var unit = point.Normalize();
            return new Vector(unit.X, unit.Y, unit.Z);
        }

        public static XYZ SetZ(this XYZ point, double z)
        {
            return new XYZ(point.X, point.Y, z);
        }

        public static XYZ SubtractXYZ(this XYZ point, XYZ other)
        {
            return point.Subtract(other);
        }

        public static double AngleAgainstXAxis(this XYZ point)
        {
            return Math.Atan2(point.Y, point.X);
        }

        /// <summary>
        /// The plane of a (planar) face: its origin, its first edge's direction as X, its normal.
        /// </summary>
        public static FacePlane GetPlane(this IFace face)
        {
            var planar = face as IPlanarFace;
            var curves = face.GetEdgesAsCurveLoops().SelectMany(loop => loop).ToList();
            XYZ start = curves.Count == 0 ? new XYZ(0, 0, 0) : curves[0].GetEndPoint(0);
            XYZ end = curves.Count == 0 ? new XYZ(1, 0, 0) : curves[0].GetEndPoint(1);
            XYZ normal = planar == null ? new XYZ(0, 0, 1) : planar.Normal;
            XYZ origin = planar == null ? start : planar.Origin;
            return new FacePlane(origin, end.Subtract(start), normal, start);
        }

        /// <summary>
        /// The curve's straight pieces (by its tessellation).
        /// </summary>
        public static IList<SketchLine> GetLines(this ICurve curve)
        {
            var points = curve.Tessellate();
            var lines = new List<SketchLine>();
            for (int i = 1; i < points.Count; i++)
            {
                lines.Add(new SketchLine(points[i - 1], points[i]));
            }
            return lines;
        }

        public static IParameter GetParameter(this IElement element, string name)
        {
            return element.LookupParameter(name);
        }

        /// <summary>
        /// Sets a yes/no parameter of the element (1 or 0).
        /// </summary>
        public static bool SetParameterValue(this IElement element, string name, bool value)
        {
            var parameter = element.LookupParameter(name);
            return parameter != null && parameter.Set(value ? 1 : 0);
        }

        /// <summary>
        /// Turns the element about the axis through the point.
        /// </summary>
        public static bool Rotate(this IElement element, XYZ point, XYZ axis, double angle)
        {
            return element.Location.Rotate(element.Document.Application.Create.NewLineBound(point, point.Add(axis)), angle);
        }

        public static IFamilyInstance NewFamilyInstance(this IDocument document, XYZ point, IFamilySymbol symbol, ILevel level)
        {
            return document.Create.NewFamilyInstance(point, symbol, level, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType.NonStructural);
        }

        /// <summary>
        /// Loads a family file into the document (null when it cannot be).
        /// </summary>
        public static IFamily LoadFamily(this IDocument document, string path)
        {
            IFamily family;
            return document.LoadFamily(path, out family) ? family : null;
        }

        public static IEnumerable<IElement> Find(this IDocument document, ElementFilter filter)
        {
            return document.GetAllElements().Where(filter.Passes);
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.Common.SketchOps
{
    /// <summary>
    /// The curves of faces.
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// The face's edges as curves, its loops one after the other.
        /// </summary>
        public static IList<ICurve> GetCurves(IFace face)
        {
            return face.GetEdgesAsCurveLoops().SelectMany(loop => loop).ToList();
        }
    }

    /// <summary>
    /// Curves copied off a face, put in order.
    /// </summary>
    public static class GeometryUtil
    {
        /// <summary>
        /// The curves turned round so that the one at the index comes first (their loop kept).
        /// </summary>
        public static void AdjustCurvesCopied(int index, IList<ICurve> curves)
        {
            if (curves == null || curves.Count == 0 || index <= 0 || index >= curves.Count) return;
            var turned = curves.Skip(index).Concat(curves.Take(index)).ToList();
            for (int i = 0; i < turned.Count; i++)
            {
                curves[i] = turned[i];
            }
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.ComScripting.ComUtilities
{
    /// <summary>
    /// The brick-mould family's parameters: its height, its screen width, its origin's offset.
    /// </summary>
    public static class ZhuanMoCreateHelper
    {
        public enum ParametersXXX
        {
            HEIGHT,
            SCREEN_WIDTH,
            ORIGIN_OFFSET
        }

        public const ParametersXXX HEIGHT = ParametersXXX.HEIGHT;
        public const ParametersXXX SCREEN_WIDTH = ParametersXXX.SCREEN_WIDTH;
        public const ParametersXXX ORIGIN_OFFSET = ParametersXXX.ORIGIN_OFFSET;

        /// <summary>
        /// The parameters' names in the family, in the order of ParametersXXX.
        /// </summary>
        public static readonly IList<string> strList = new List<string> { "高度", "宽度", "偏移" };
    }

    /// <summary>
    /// The family files the creators load, beside the add-in.
    /// </summary>
    public static class FilePath
    {
        public static readonly string ZHUANMO_PATH = System.IO.Path.Combine(
            System.IO.Path.GetDirectoryName(typeof(FilePath).Assembly.Location) ?? string.Empty, "Families", "砖模.rfa");
    }

    /// <summary>
    /// Sketch planes the scripts draw on.
    /// </summary>
    public static class CurveUtilForComScripting
    {
        /// <summary>
        /// A sketch plane through the curve's start, level (normal up).
        /// </summary>
        public static ISketchPlane CreateSketchPlane(IDocument document, ICurve curve)
        {
            var application = document.Application.Create;
            var plane = application.NewPlane(new XYZ(0, 0, 1), curve.GetEndPoint(0));
            return application.NewSketchPlane(document, plane);
        }
    }
}

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// Work done on a host document in transactions of its own.
    /// </summary>
    public static class DocumentTransactionExtensions
    {
        /// <summary>
        /// Runs each piece of work in its own transaction, in turn.
        /// </summary>
        public static void RepeatTransactions(this Autodesk.Revit.DB.Document document, params Action[] works)
        {
            foreach (var work in works)
            {
                using (var transaction = new Autodesk.Revit.DB.Transaction(document, "砖模"))
                {
                    transaction.Start();
                    work();
                    transaction.Commit();
                }
            }
        }
    }
}

