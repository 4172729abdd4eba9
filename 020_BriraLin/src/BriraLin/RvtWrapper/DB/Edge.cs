/*
 * Exposes a host edge of solid geometry through IEdge, reading the host edge from the
 * GeometryObject base by a typed cast. Points come back through Utils.Convert, while faces,
 * curves, references, transforms and UV pairs come back wrapped. Faces passed in are converted to
 * host faces first.
 */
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

        public ICurve AsCurveFollowingFace(IFace face) => Utils.Wrap<ICurve>(RvtEdge.AsCurveFollowingFace(Convert.getRevitObject(face) as DB.Face));

        public ITransform ComputeDerivatives(double parameter) => Utils.Wrap<ITransform>(RvtEdge.ComputeDerivatives(parameter));

        /// <summary>
        /// parameter is handed to the host unchanged, and the host defines its range along the
        /// edge.
        /// </summary>
        public XYZ Evaluate(double parameter) => Utils.Convert(RvtEdge.Evaluate(parameter));

        public IUV EvaluateOnFace(double parameter, IFace face) => Utils.Wrap<IUV>(RvtEdge.EvaluateOnFace(parameter, Convert.getRevitObject(face) as DB.Face));

        public IReference GetEndPointReference(int index) => Utils.Wrap<IReference>(RvtEdge.GetEndPointReference(index));

        public IFace GetFace(int index) => Utils.Wrap<IFace>(RvtEdge.GetFace(index));

        /// <summary>
        /// The host's sample points are converted one by one into a new list, keeping the host's
        /// order.
        /// </summary>
        public IList<XYZ> Tessellate() => RvtEdge.Tessellate().Select(x => Utils.Convert(x)).ToList();

        /// <summary>
        /// The points come back as UV pairs on the given face, each one wrapped, in the host's
        /// order.
        /// </summary>
        public IList<IUV> TessellateOnFace(IFace face) => RvtEdge.TessellateOnFace(Convert.getRevitObject(face) as DB.Face).Select(x => Utils.Wrap<IUV>(x)).ToList();
    }
}
