using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures
{
    /// <summary>
    /// How far a view of a failed solid reaches beyond the solid.
    /// </summary>
    public static class CalculateConst
    {
        /// <summary>
        /// A solid shorter than this along an axis (in feet) is shown with this length of view.
        /// </summary>
        public const double Max3DViewLength = 10;

        /// <summary>
        /// The share of the missing length the view reaches out on each side.
        /// </summary>
        public const double MultiplierForExtendedView = 0.5;
    }

    /// <summary>
    /// Crops views of the calculation's solids.
    /// </summary>
    public class CalculateViewFacade
    {
        /// <summary>
        /// Crops the view to the box between the two corners.
        /// </summary>
        public void CropView(View view, double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
        {
            view.CropBox = new BoundingBoxXYZ { Min = new XYZ(minX, minY, minZ), Max = new XYZ(maxX, maxY, maxZ) };
        }
    }
}
