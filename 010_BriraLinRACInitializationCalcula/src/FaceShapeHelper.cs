using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// The shape of a hole face: rectangle or circle as FaceUtils tells them; of the other shapes, an
    /// outline that has an arc (an arched hole) is Arc.
    /// </summary>
    public static class FaceShapeHelper
    {
        public static ShapeType GetFaceShape(IFace face)
        {
            var shape = FaceUtils.GetFaceShape(face);
            if (shape != ShapeType.Others)
            {
                return shape;
            }
            var outer = face.GetEdgesAsCurveLoops().OrderByDescending(loop => loop.GetExactLength()).FirstOrDefault();
            return outer != null && outer.Any(c => c is IArc) ? ShapeType.Arc : shape;
        }
    }
}
