using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.GclZaojiaAPI.Logic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.Geometry
{
    /// <summary>
    /// The calculate-all dialog's calls on the geometry manager.
    /// </summary>
    public static class GeometryManagerExtensions
    {
        /// <summary>
        /// Analyses the components' geometry (the graphic check).
        /// </summary>
        public static bool BeginCalculate(this IGeometryManager manager, IDictionary<ComponentType, IList<ModelInstance>> instances)
        {
            return manager.AnalysisGeometryWithProgress(instances);
        }

        /// <summary>
        /// The calculation box of another product's view; this product draws none.
        /// </summary>
        public static void UpdateCalculateBox(this IGeometryManager manager)
        {
        }

        /// <summary>
        /// Hands each component type's components to the pass (one step each); answers how many it took.
        /// </summary>
        public static string StatisticsTest(this IGeometryManager manager, IDictionary<ComponentType, IList<ModelInstance>> instances,
            Action<KeyValuePair<ComponentType, IList<ModelInstance>>> pass)
        {
            foreach (var batch in instances.Where(b => b.Value.Count > 0))
            {
                pass(batch);
            }
            return string.Format("共{0}类构件，{1}个构件", instances.Count(b => b.Value.Count > 0), instances.Sum(b => b.Value.Count));
        }

        /// <summary>
        /// Hands the calculated document to the cost program (造价).
        /// </summary>
        public static void ZaojiaStatistics(this IGeometryManager manager)
        {
            if (!new GclZaojiaManager().TransmitDocument())
            {
                throw new InvalidOperationException("造价程序未能启动，无法输出工程量");
            }
        }
    }
}
