using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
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
