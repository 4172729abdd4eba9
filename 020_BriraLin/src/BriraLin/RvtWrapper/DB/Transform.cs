/*
 * Wraps a host transform. Points and vectors cross between wrapper and host XYZ through
 * Utils.Convert, transforms the host returns come back through Utils.Wrap, and setters write
 * straight into the host object held by the APIObject base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Transform and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Transform), typeof(ITransform), typeof(Transform))]
    public class Transform : APIObject, ITransform
    {
        public Transform(DB.Transform transform)
            : base(transform)
        {
        }

        protected Transform()
            : base((DB.APIObject)null)
        {
        }

        public DB.Transform RvtTransform => (DB.Transform)RvtAPIObject;

        public bool HasReflection => RvtTransform.HasReflection;

        public ITransform Inverse => Utils.Wrap<ITransform>(RvtTransform.Inverse);

        public bool IsConformal => RvtTransform.IsConformal;

        public bool IsIdentity => RvtTransform.IsIdentity;

        public bool IsTranslation => RvtTransform.IsTranslation;

        public XYZ Origin
        {
            get { return Utils.Convert(RvtTransform.Origin); }
            set { RvtTransform.Origin = Utils.Convert(value); }
        }

        public double Scale => RvtTransform.Scale;

        public XYZ BasisX
        {
            get { return Utils.Convert(RvtTransform.BasisX); }
            set { RvtTransform.BasisX = Utils.Convert(value); }
        }

        public XYZ BasisY
        {
            get { return Utils.Convert(RvtTransform.BasisY); }
            set { RvtTransform.BasisY = Utils.Convert(value); }
        }

        public XYZ BasisZ
        {
            get { return Utils.Convert(RvtTransform.BasisZ); }
            set { RvtTransform.BasisZ = Utils.Convert(value); }
        }

        public double Determinant => RvtTransform.Determinant;

        public bool AlmostEqual(ITransform other) => RvtTransform.AlmostEqual(Convert.getRevitObject(other) as DB.Transform);

        public XYZ get_Basis(int basisIndex) => Utils.Convert(RvtTransform.get_Basis(basisIndex));

        /// <summary>
        /// The other transform is unwrapped through Convert.getRevitObject and the host's result is
        /// wrapped through Utils.Wrap; the operands reach the host with this transform first and
        /// the other second.
        /// </summary>
        public ITransform Multiply(ITransform other) => Utils.Wrap<ITransform>(RvtTransform.Multiply(Convert.getRevitObject(other) as DB.Transform));

        /// <summary>
        /// OfPoint and OfVector differ in the host: a point also gets the origin added, a vector
        /// only the basis. For a transform moving by (5, 0, 0), the point (1, 0, 0) maps to (6, 0,
        /// 0), while the vector (1, 0, 0) stays (1, 0, 0).
        /// </summary>
        public XYZ OfPoint(XYZ point) => Utils.Convert(RvtTransform.OfPoint(Utils.Convert(point)));

        public XYZ OfVector(XYZ vector) => Utils.Convert(RvtTransform.OfVector(Utils.Convert(vector)));

        public ITransform ScaleBasis(double scale) => Utils.Wrap<ITransform>(RvtTransform.ScaleBasis(scale));

        public ITransform ScaleBasisAndOrigin(double scale) => Utils.Wrap<ITransform>(RvtTransform.ScaleBasisAndOrigin(scale));

        public void set_Basis(int basisIndex, XYZ basis) => RvtTransform.set_Basis(basisIndex, Utils.Convert(basis));
    }
}
