/*
 * Pairs one ZhuangShiAnalysisPart with the model instances to deduct from it, grouped by
 * ComponentType; the part is fixed at construction.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries
{
    public class AnalysisPartWithDeductionInstance
    {
        public ZhuangShiAnalysisPart ZhuangShiAnalysisPart { get; private set; }
        public IDictionary<ComponentType, IList<ModelInstance>> DeductionInstances { get; private set; }

        public AnalysisPartWithDeductionInstance(ZhuangShiAnalysisPart zsAnalysisPart)
        {
            this.ZhuangShiAnalysisPart = zsAnalysisPart;
            // Starts empty and never null, so callers can add entries straight away.
            DeductionInstances = new Dictionary<ComponentType, IList<ModelInstance>>();
        }
    }
}
