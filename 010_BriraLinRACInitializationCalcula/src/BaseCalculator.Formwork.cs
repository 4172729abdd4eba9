using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.InitializationCalculators.QiTaCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// The formwork layouts' tools (mm): the bricks, a face's plan box inset by a margin, the box
    /// spanned by four points, Boolean operations of layout solids, and the results a calculator
    /// built.
    /// </summary>
    public abstract partial class BaseCalculator
    {
        /// <summary>
        /// The results this calculator built, in order.
        /// </summary>
        protected readonly List<InterResult> list = new List<InterResult>();

        protected BrickBuilder JianZhu
        {
            get { return new BrickBuilder(); }
        }

        /// <summary>
        /// The plan rectangle of the face's outer loop inset by a margin (on both axes, or a margin
        /// on each), at the loop's bottom.
        /// </summary>
        protected IList<Vector3> FromOutLoopGetXYPlanarThenBrick(IFace face, IAdaptable component, double margin)
        {
            return FromOutLoopGetXYPlanarThenBrick(face, component, margin, margin);
        }

        protected IList<Vector3> FromOutLoopGetXYPlanarThenBrick(IFace face, IAdaptable component, double marginX, double marginY)
        {
            var planar = face.EdgeLoops.GetItem(0).GetXYPlanar();
            return new List<Vector3>
            {
                new Vector3(planar.Xmin + marginX, planar.Ymin + marginY, planar.Zmin),
                new Vector3(planar.Xmax - marginX, planar.Ymin + marginY, planar.Zmin),
                new Vector3(planar.Xmax - marginX, planar.Ymax - marginY, planar.Zmin),
                new Vector3(planar.Xmin + marginX, planar.Ymax - marginY, planar.Zmin),
            };
        }

        protected Solid BeiZhengFangTiFromVectors(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
        {
            return LanBanSolids.Box(new[] { a, b, c, d });
        }

        /// <summary>
        /// A Boolean operation of two layout solids; a missing one leaves the other.
        /// </summary>
        protected Solid BooleanOperations(ref Solid first, ref Solid second, BooleanOperationsType type)
        {
            if (first == null || first.Value == null)
            {
                return type == BooleanOperationsType.Union ? second : first;
            }
            if (second == null || second.Value == null)
            {
                return first;
            }
            return new Solid(BooleanOperationsUtils.ExecuteBooleanOperation(first.Value, second.Value, type));
        }
    }
}
