using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Work
{
    /// <summary>
    /// The times of a component's work: when it shows (its scheduled start) and when its work (做法) is
    /// done (its scheduled end).
    /// </summary>
    public enum TimeType
    {
        Show,
        Zuofa
    }

    /// <summary>
    /// The components of the open project models, selected by the calculation filters.
    /// </summary>
    public class CWM
    {
        private static readonly CWM instance = new CWM();

        public static CWM Instance
        {
            get { return instance; }
        }

        public IDictionary<ComponentType, IList<ModelInstance>> Select(Func<ModelInstance, bool> pass, Func<ModelInstance, int> layerId, int floor, int wallInside,
            int wallOutside, int wallInOut, int docId, Func<ModelInstance, bool> filter)
        {
            return Select(pass, layerId, floor, wallInside, wallOutside, wallInOut, docId, filter, instance => true);
        }

        /// <summary>
        /// The instances of the model whose document has this id that pass and meet both filters, by
        /// type; an instance on a floor or wall layer (those ids) counts with its host, not on its own.
        /// </summary>
        public IDictionary<ComponentType, IList<ModelInstance>> Select(Func<ModelInstance, bool> pass, Func<ModelInstance, int> layerId, int floor, int wallInside,
            int wallOutside, int wallInOut, int docId, Func<ModelInstance, bool> filter, Func<ModelInstance, bool> filter2)
        {
            var layerIds = new[] { floor, wallInside, wallOutside, wallInOut };
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().RevitModels
                .FirstOrDefault(m => m.document != null && m.document.Id.IntegerValue == docId);
            var instances = model == null ? new List<ModelInstance>() : model.ModelComponentManager.GetAllComponentInstances();
            return instances.Where(i => pass(i) && !layerIds.Contains(layerId(i)) && filter(i) && filter2(i))
                .GroupBy(i => i.ComponentType).ToDictionary(g => g.Key, g => (IList<ModelInstance>)g.ToList());
        }
    }

    /// <summary>
    /// The ids of the floor and wall layers (inside, outside, both) of the project's components.
    /// </summary>
    public class BIMConfig
    {
        private static readonly BIMConfig instance = new BIMConfig();

        public static BIMConfig Instance
        {
            get { return instance; }
        }

        public BIMConfigData data { get; } = new BIMConfigData();

        public class BIMConfigData
        {
            public BIMConfigLayer layer { get; } = new BIMConfigLayer();
        }

        public class BIMConfigLayer
        {
            public BIMConfigLayerIds id { get; } = new BIMConfigLayerIds();
        }

        public class BIMConfigLayerIds
        {
            public string floor { get; } = "1";
            public string wallInside { get; } = "2";
            public string wallOutside { get; } = "3";
            public string wallInOut { get; } = "4";
        }
    }
}
