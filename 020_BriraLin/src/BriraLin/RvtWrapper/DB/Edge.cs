using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Edge and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Edge), typeof(IEdge), typeof(Edge))]
    public class Edge : GeometryObject, IEdge
    {
        public Edge(DB.Edge edge)
            : base(edge)
        {
        }

        protected Edge()
            : base((DB.GeometryObject)null)
        {
        }

        public DB.Edge RvtEdge => (DB.Edge)RvtAPIObject;

        public double ApproximateLength => RvtEdge.ApproximateLength;

        public IReference Reference => Utils.Wrap<IReference>(RvtEdge.Reference);

        public ICurve AsCurve() => Utils.Wrap<ICurve>(RvtEdge.AsCurve());

        public ICurve AsCurveFollowingFace(IFace p0) => Utils.Wrap<ICurve>(RvtEdge.AsCurveFollowingFace(Convert.getRevitObject(p0) as DB.Face));

        public ITransform ComputeDerivatives(double p0) => Utils.Wrap<ITransform>(RvtEdge.ComputeDerivatives(p0));

        public XYZ Evaluate(double p0) => Utils.Convert(RvtEdge.Evaluate(p0));

        public IUV EvaluateOnFace(double p0, IFace p1) => Utils.Wrap<IUV>(RvtEdge.EvaluateOnFace(p0, Convert.getRevitObject(p1) as DB.Face));

        public IReference GetEndPointReference(int p0) => Utils.Wrap<IReference>(RvtEdge.GetEndPointReference(p0));

        public IFace GetFace(int p0) => Utils.Wrap<IFace>(RvtEdge.GetFace(p0));

        public IList<XYZ> Tessellate() => RvtEdge.Tessellate().Select(x => Utils.Convert(x)).ToList();

        public IList<IUV> TessellateOnFace(IFace p0) => RvtEdge.TessellateOnFace(Convert.getRevitObject(p0) as DB.Face).Select(x => Utils.Wrap<IUV>(x)).ToList();
    }
}
