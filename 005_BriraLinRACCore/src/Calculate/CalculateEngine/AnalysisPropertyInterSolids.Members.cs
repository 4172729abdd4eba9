using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public partial class AnalysisPropertyInterSolids
    {
        /// <summary>
        /// The solid of the instance the property belongs to, from the geometry manager; empty
        /// when there is no instance, no geometry manager or no solid.
        /// </summary>
        private static IList<ISolid> RenderSolidData(AnalysisProperty analysisProperty)
        {
            var solids = new List<ISolid>();
            if (analysisProperty == null || analysisProperty.ModelInstance == null || MefContainer.Container == null)
            {
                return solids;
            }
            var geometryManager = MefContainer.Container.GetExportedValueOrDefault<IGeometryManager>();
            var geometry = geometryManager == null ? null : geometryManager.GetGeometry(analysisProperty.ModelInstance);
            var solid = geometry == null ? null : geometry.GetOriginalSolid();
            if (solid != null)
            {
                solids.Add(solid);
            }
            return solids;
        }
    }
}
