using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// A bay window member's top face (its outline): the face it encloses and the edges of its sides.
    /// </summary>
    public class MemberProfile
    {
        private readonly IFace _face;

        public MemberProfile(IFace face)
        {
            _face = face;
        }

        /// <summary>
        /// The face the outline encloses.
        /// </summary>
        public IFace GetBoundary()
        {
            return _face;
        }

        /// <summary>
        /// The outline's sides.
        /// </summary>
        public MemberProfile GetSidesAsAn
        {
            get { return this; }
        }

        /// <summary>
        /// The edges of the outline's sides, loop by loop.
        /// </summary>
        public IEdgeArrayArray GetEdges()
        {
            return _face.EdgeLoops;
        }
    }

    /// <summary>
    /// The solids of a member's element.
    /// </summary>
    public class ComponentGeometries
    {
        public ComponentGeometries(IList<ISolid> solids)
        {
            GeometryObjects = solids;
        }

        public IList<ISolid> GeometryObjects { get; private set; }
    }

    /// <summary>
    /// The curve of an edge of an edge loop (of loops).
    /// </summary>
    public static class EdgeArrayExtensions
    {
        public static ICurve GetCurve(this IEdge edge)
        {
            return edge.AsCurve();
        }

        public static ICurve GetCurve(this IEdgeArray edges, IEdge edge)
        {
            return edge.AsCurve();
        }

        public static ICurve GetCurve(this IEdgeArrayArray loops, IEdge edge)
        {
            return edge.AsCurve();
        }
    }

    /// <summary>
    /// Solids moved by a transform: only the identity, which leaves a solid where it is, is taken.
    /// </summary>
    public static class SolidTransformExtensions
    {
        public static ISolid CreateTransformed(this ISolidUtils utils, ISolid solid, ITransform transform)
        {
            if (!transform.IsIdentity)
            {
                throw new System.NotSupportedException("Only the identity transform is taken.");
            }
            return solid.Clone();
        }
    }

    /// <summary>
    /// The identity transform (a move by nothing).
    /// </summary>
    public static class Transform
    {
        public static ITransform Identity
        {
            get { return MefContainer.Container.GetExportedValue<ICreationApplication>().NewTransformTranslation(XYZ.Zero); }
        }
    }
}
