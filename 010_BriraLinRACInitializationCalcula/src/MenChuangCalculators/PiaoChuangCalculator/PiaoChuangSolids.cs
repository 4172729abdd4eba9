using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// The parameters a bay window's part reads (sill board sizes, whether it is rounded or bevelled).
    /// </summary>
    public static class ComponentEnumPule
    {
        public const string DINBANX = "DINBANX";
        public const string DINBANY = "DINBANY";
        public const string DINBANZ = "DINBANZ";
        public const string DINBANBOLED = "DINBANBOLED";
        public const string BABINEANGLE = "BABINEANGLE";
        public const string BABINEZHI = "BABINEZHI";
        public const string BABINEBOLED = "BABINEBOLED";
        public const string SBGROOVEL = "SBGROOVEL";
        public const string SBIGROOVES = "SBIGROOVES";
        public const string SBGROOVEE = "SBGROOVEE";
        public const string SBGROOVED = "SBGROOVED";
        public const string SBGROOVEH = "SBGROOVEH";
        public const string MATERIALS = "MATERIALS";
        public const string ISCANSLOT = "ISCANSLOT";
    }

    /// <summary>
    /// A component's parameter values.
    /// </summary>
    public static class CalcUtils
    {
        /// <summary>
        /// The named number of the component (its parent's where it has none); the default where none has it.
        /// </summary>
        public static double GetParameterValue(ModelInstance c, string name, double defaultValue)
        {
            for (var instance = c; instance != null; instance = instance.Parent)
            {
                if (instance.GetNamedValue(name) != null)
                {
                    return instance.GetNamedNumber(name);
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// The named number of the component; 0 where none has it.
        /// </summary>
        public static double GetParameterValue(ModelInstance c, string name)
        {
            return GetParameterValue(c, name, 0);
        }

        /// <summary>
        /// The named choice of the component (its number).
        /// </summary>
        public static long GetParameterEnum(ModelInstance c, string name)
        {
            return (long)GetParameterValue(c, name, 0);
        }

        public static bool EqualsAnySafe(this long value, params long[] values)
        {
            return values.Contains(value);
        }

        /// <summary>
        /// The named value stored as TStored, read as T (a yes/no from a stored number: not 0).
        /// </summary>
        public static T GetParameterValue<T, TStored>(ModelInstance c, string name)
        {
            var stored = (TStored)Convert.ChangeType(GetParameterValue(c, name, 0), typeof(TStored));
            return typeof(T) == typeof(bool)
                ? (T)(object)(Convert.ToDouble(stored) != 0)
                : (T)Convert.ChangeType(stored, typeof(T));
        }
    }

    /// <summary>
    /// The closed profile through points.
    /// </summary>
    public static class ProfileUtil
    {
        public static ICurveLoop CreateFace(ModelInstance c, IList<Point3D> points)
        {
            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            return app.NewCurveLoop(points.Select((p, i) => (ICurve)app.NewLineBound(p.ToXYZ(), points[(i + 1) % points.Count].ToXYZ())).ToList());
        }
    }

    /// <summary>
    /// A board: a box of the length (X), width (Y) and height (Z) and its solid.
    /// </summary>
    public class Cuboid
    {
        public Cuboid(ISolid solid, double length, double width, double height)
        {
            Solid = solid;
            Length = length;
            Width = width;
            Height = height;
        }

        public ISolid Solid { get; private set; }

        public double Length { get; private set; }

        public double Width { get; private set; }

        public double Height { get; private set; }

        /// <summary>
        /// Its bottom's and its top's edge loops (each from the corner at the origin along the width first).
        /// </summary>
        public IEnumerable<EdgeLoop> GetEdges()
        {
            var curves = new CurveCreater();
            return new[] { 0.0, Height }.Select(z => new EdgeLoop(FrameCreater.Chain(
                curves.CreateLine(new Point3D(0, 0, z), new Point3D(0, Width, z)),
                curves.CreateLine(new Point3D(0, Width, z), new Point3D(Length, Width, z)),
                curves.CreateLine(new Point3D(Length, Width, z), new Point3D(Length, 0, z))))).ToList();
        }
    }

    /// <summary>
    /// Which of a solid's sizes a part of it is limited along.
    /// </summary>
    public enum BodyCenterLimitType
    {
        LENGTH,
        WIDTH,
        HEIGHT
    }

    /// <summary>
    /// A profile and the Boolean operation the solid built from it is for.
    /// </summary>
    public class TypedProfile
    {
        public TypedProfile(ICurveLoop loop, BooleanOperationsType operation)
        {
            Loop = loop;
            Operation = operation;
        }

        public ICurveLoop Loop { get; private set; }

        public BooleanOperationsType Operation { get; private set; }
    }

    /// <summary>
    /// Solids built from profiles (kept by SolidBuilds, to be built again when moved).
    /// </summary>
    public static class PiaoChuangSolids
    {
        internal static ICurveLoop Move(ICurveLoop loop, ITransform transform)
        {
            if (transform == null)
            {
                return loop;
            }
            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            return app.NewCurveLoop(loop.Cast<ICurve>().Select(c => c.CreateTransformed(transform)).ToList());
        }

        internal static XYZ Move(XYZ point, ITransform transform)
        {
            return transform == null ? point : transform.OfPoint(point);
        }

        internal static XYZ Turn(XYZ vector, ITransform transform)
        {
            return transform == null ? vector : transform.OfVector(vector);
        }

        public static TypedProfile WithType(this ICurveLoop loop, BooleanOperationsType operation)
        {
            return new TypedProfile(loop, operation);
        }

        /// <summary>
        /// The profile moved along the vector by the offset, then pushed along the vector by its length; marked for
        /// the profile's operation.
        /// </summary>
        public static ISolid CreateExtrusionToPlaneFromVector(this TypedProfile profile, BriraLin.RAC.Core.Calculate.PropertyAdapter.Drawing.Vector3D vector, double offset)
        {
            var direction = new XYZ(vector.X, vector.Y, vector.Z);
            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            var loop = Move(profile.Loop, app.NewTransformTranslation(direction.Normalize() * offset));
            return SolidBuilds.WithOperation(Extrude(loop, direction), profile.Operation);
        }

        /// <summary>
        /// The part of the solid beyond the plane square to the size's axis at the limit from its centre (null where
        /// the plane lies past the solid).
        /// </summary>
        public static ISolid GetCenterLimitBodyPart(this ISolid solid, BodyCenterLimitType type, double limit)
        {
            var box = solid.GetBoundingBox();
            var axis = type == BodyCenterLimitType.LENGTH ? XYZ.BasisX : type == BodyCenterLimitType.WIDTH ? XYZ.BasisY : XYZ.BasisZ;
            var size = box.Max - box.Min;
            var from = box.Min + axis * (size.DotProduct(axis) / 2 + limit);
            var reach = size.DotProduct(axis) / 2 - limit;
            if (reach <= 0)
            {
                return null;
            }
            var across = size - axis * size.DotProduct(axis);
            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            var part = new SolidCreator().CreateCuboidSolid(Math.Max(across.X, axis.X * reach), Math.Max(across.Y, axis.Y * reach), Math.Max(across.Z, axis.Z * reach))
                .CreateTransform(app.NewTransformTranslation(new XYZ(axis.X == 0 ? box.Min.X : from.X, axis.Y == 0 ? box.Min.Y : from.Y, axis.Z == 0 ? box.Min.Z : from.Z)));
            return TTSolidUtils.CreateBoolean(solid, part, BooleanOperationsType.Intersect);
        }

        /// <summary>
        /// Whether the other solid meets this one.
        /// </summary>
        public static bool IsRelativeToSolid(this ISolid solid, ISolid other)
        {
            var common = other == null ? null : TTSolidUtils.CreateBoolean(solid, other, BooleanOperationsType.Intersect);
            return common != null && common.Volume > 0;
        }

        /// <summary>
        /// The solid joined with the other by the operation (nothing joined without the other).
        /// </summary>
        public static ISolid CreateBoolean(this ISolid solid, ISolid other, BooleanOperationsType operation)
        {
            return other == null ? solid : TTSolidUtils.CreateBoolean(solid, other, operation);
        }

        /// <summary>
        /// The solid joined with the other by the operation the other is marked for.
        /// </summary>
        public static ISolid CreateBoolean(this ISolid solid, ISolid other)
        {
            return solid.CreateBoolean(other, SolidBuilds.OperationOf(other));
        }

        public static ICurve CreateTransform(this ICurve curve, ITransform transform)
        {
            return curve.CreateTransformed(transform);
        }

        /// <summary>
        /// The profile turned a full turn about the axis from the second point through the first.
        /// </summary>
        public static ISolid SolidRevolve(this ISolidUtils utils, ICreationApplication app, ICurveLoop profile, Point3D through, Point3D origin)
        {
            return SolidBuilds.Build(t =>
            {
                var o = Move(origin.ToXYZ(), t);
                var z = Turn((through.ToXYZ() - origin.ToXYZ()).Normalize(), t);
                var x = Math.Abs(z.DotProduct(XYZ.BasisX)) < 0.9 ? XYZ.BasisX : XYZ.BasisY;
                x = (x - z * x.DotProduct(z)).Normalize();
                var frame = app.NewFrame(o, x, z.CrossProduct(x), z);
                return MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>()
                    .CreateRevolvedGeometry(frame, new List<ICurveLoop> { Move(profile, t) }, 0, 2 * Math.PI);
            });
        }

        /// <summary>
        /// The profile pushed along the vector by its length.
        /// </summary>
        internal static ISolid Extrude(ICurveLoop profile, XYZ vector)
        {
            return SolidBuilds.Build(t => MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>()
                .CreateExtrusionGeometry(new List<ICurveLoop> { Move(profile, t) }, Turn(vector.Normalize(), t), vector.GetLength()));
        }
    }
}

namespace BriraLin.RAC.Geometry
{
    using InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator;

    /// <summary>
    /// Solids joined by a Boolean operation.
    /// </summary>
    public static class TTSolidUtils
    {
        public static ISolid CreateBoolean(ISolid first, ISolid second, BooleanOperationsType operation)
        {
            var utils = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>();
            return SolidBuilds.Build(t => utils.ExecuteBooleanOperation(
                t == null ? first : first.CreateTransform(t), t == null ? second : second.CreateTransform(t), operation));
        }

        /// <summary>
        /// The solids joined one after another by the operation; null for none.
        /// </summary>
        public static ISolid Merge(IList<ISolid> solids, BooleanOperationsType operation)
        {
            return solids.Where(s => s != null).Aggregate((ISolid)null, (all, s) => all == null ? s : CreateBoolean(all, s, operation));
        }
    }
}
