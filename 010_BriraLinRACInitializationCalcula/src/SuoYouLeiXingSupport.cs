using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// The codes of the values the all-types calculators set.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The direction of the grid through the model's origin (Z: a grid named along X, M: along Y).
        /// </summary>
        public const string JFZT = "JFZT";
    }

    /// <summary>
    /// The model's origin and its grids, as the all-types calculators read them.
    /// </summary>
    internal static class RevitModelExtensions
    {
        /// <summary>
        /// The model's origin (its internal origin, 0,0,0).
        /// </summary>
        public static XYZ GetOrigin(this IRevitModel model)
        {
            return new XYZ(0, 0, 0);
        }

        /// <summary>
        /// The grids of the model's document (none without a document).
        /// </summary>
        public static IList<IGrid> GetAllGrids(this IRevitModel model)
        {
            var container = MefContainer.Container;
            var creation = container == null ? null : container.GetExportedValueOrDefault<ICreationApplication>();
            if (model == null || model.ModelDoc == null || creation == null)
            {
                return new List<IGrid>();
            }
            return creation.NewCollector(model.ModelDoc).OfCategory(BuiltInCategory.OST_Grids)
                .WhereElementIsNotElementType().ToElements().OfType<IGrid>().ToList();
        }

        /// <summary>
        /// The distance between two points.
        /// </summary>
        public static double GetDistanceBetweenPoints(this IGeometryManager manager, XYZ a, XYZ b)
        {
            return a.DistanceTo(b);
        }
    }
}
