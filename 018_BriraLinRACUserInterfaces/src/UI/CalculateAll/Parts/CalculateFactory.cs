/*
 * Picks the calculation pass for a mode and runs it on one component type's instances. Create
 * gives the geometry (volume) pass for Volume and the statistics pass for any other type.
 * Calculate works on the batch that InitParam last stored, so InitParam comes first. Calculate
 * then hands that batch to the geometry manager or the calculation manager, fetched from the
 * container.
 */
using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Common.Utils
{
    /// <summary>
    /// Makes the pass of a calculation mode: the geometry manager analyses the batch's geometry (volume),
    /// the calculation manager calculates its quantities (statistics).
    /// </summary>
    public class CalculateFactory
    {
        private static readonly CalculateFactory _instance = new CalculateFactory();

        public static CalculateFactory Instance
        {
            get { return _instance; }
        }

        public ICalculateTest Create(CalculateMode mode)
        {
            if (mode.Type == CalculateType.Volume)
            {
                return new VolumeCalculate();
            }
            return new StatisticsCalculate();
        }

        private abstract class BatchCalculate : ICalculateTest
        {
            protected IDictionary<ComponentType, IList<ModelInstance>> Batch { get; private set; }

            public void InitParam(KeyValuePair<ComponentType, IList<ModelInstance>> controlParam)
            {
                // Each call replaces the batch with a new one-entry dictionary that holds only
                // this type and its instance list, so a pass never carries types from an earlier
                // call.
                Batch = new Dictionary<ComponentType, IList<ModelInstance>> { { controlParam.Key, controlParam.Value } };
            }

            public abstract object Calculate();
        }

        private class VolumeCalculate : BatchCalculate
        {
            public override object Calculate()
            {
                // The manager is looked up from the container on each call rather than kept by the
                // pass.
                return MefContainer.Container.GetExportedValue<IGeometryManager>().AnalysisGeometryWithProgress(Batch);
            }
        }

        private class StatisticsCalculate : BatchCalculate
        {
            public override object Calculate()
            {
                return MefContainer.Container.GetExportedValue<ICalculationManager>().CalculateModelInstances(Batch);
            }
        }
    }
}
