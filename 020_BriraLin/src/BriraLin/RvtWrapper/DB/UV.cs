/*
 * Wraps a host two-dimensional UV value and keeps it in its own property instead of an APIObject
 * base. Arithmetic results from the host come back as new wrappers through Utils.Wrap, and UV
 * arguments are unwrapped through Convert.getRevitObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host UV and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.UV), typeof(IUV), typeof(UV))]
    public class UV : IUV
    {
        public DB.UV RvtUV { get; private set; }

        public UV(DB.UV uV)
        {
            RvtUV = uV;
        }

        /// <summary>
        /// Builds a new host UV from the two coordinates and wraps it.
        /// </summary>
        public UV(double u, double v)
            : this(new DB.UV(u, v))
        {
        }

        public double U => RvtUV.U;

        public double V => RvtUV.V;

        public IUV Add(IUV B) => Utils.Wrap<IUV>(RvtUV.Add(Convert.getRevitObject(B) as DB.UV));

        /// <summary>
        /// An argument that does not unwrap to a host UV reaches the host as null; this holds for
        /// every method here that takes an IUV.
        /// </summary>
        public double AngleTo(IUV B) => RvtUV.AngleTo(Convert.getRevitObject(B) as DB.UV);

        public double CrossProduct(IUV B) => RvtUV.CrossProduct(Convert.getRevitObject(B) as DB.UV);

        public double DistanceTo(IUV B) => RvtUV.DistanceTo(Convert.getRevitObject(B) as DB.UV);

        public IUV Divide(double B) => Utils.Wrap<IUV>(RvtUV.Divide(B));

        public double DotProduct(IUV B) => RvtUV.DotProduct(Convert.getRevitObject(B) as DB.UV);

        public double GetLength() => RvtUV.GetLength();

        public bool IsAlmostEqualTo(IUV B) => RvtUV.IsAlmostEqualTo(Convert.getRevitObject(B) as DB.UV);

        /// <summary>
        /// This overload passes the tolerance to the host unchanged; the one above uses the host's
        /// own default.
        /// </summary>
        public bool IsAlmostEqualTo(IUV B, double precision) => RvtUV.IsAlmostEqualTo(Convert.getRevitObject(B) as DB.UV, precision);

        public bool IsUnitLength() => RvtUV.IsUnitLength();

        public bool IsZeroLength() => RvtUV.IsZeroLength();

        public IUV Multiply(double B) => Utils.Wrap<IUV>(RvtUV.Multiply(B));

        public IUV Negate() => Utils.Wrap<IUV>(RvtUV.Negate());

        public IUV Normalize() => Utils.Wrap<IUV>(RvtUV.Normalize());

        public IUV Subtract(IUV B) => Utils.Wrap<IUV>(RvtUV.Subtract(Convert.getRevitObject(B) as DB.UV));

        public string ToString() => RvtUV.ToString();
    }
}
