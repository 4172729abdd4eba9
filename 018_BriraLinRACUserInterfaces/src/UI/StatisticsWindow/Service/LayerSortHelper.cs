/*
 * Lazily created singleton that maps each layer name of the active Revit model to its position in
 * the layer manager's list, so callers can order items by layer. The map is empty until
 * UpdateLayerOrderDict runs and is rebuilt in full on each call. The model manager is fetched from
 * the MEF container on first use and then cached.
 */
using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service
{
    public class LayerSortHelper
    {
        private static LayerSortHelper instance;

        private BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager revitModelManager;

        private System.Collections.Generic.Dictionary<string, int> layerOrderDict;

        public static LayerSortHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LayerSortHelper();
                }
                return instance;
            }
        }

        public IRevitModelManager RevitModelManager
        {
            get
            {
                if (revitModelManager == null)
                {
                    revitModelManager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
                }
                return revitModelManager;
            }
        }

        /// <summary>
        /// Exposes the live dictionary, so holders of it see every later rebuild.
        /// </summary>
        public Dictionary<string, int> LayerOrderDict
        {
            get { return layerOrderDict; }
        }

        public void UpdateLayerOrderDict()
        {
            // Clearing first drops layers removed since the previous rebuild.
            layerOrderDict.Clear();
            IProjLayerManager layerManager = RevitModelManager.ActiveRevitModel.ProjLayerMgr;
            IList<Layer> layers = layerManager.Layers;
            for (int i = 0; i < layers.Count; i++)
            {
                // Values are zero-based list positions, e.g. layers [A, B, C] give A→0, B→1, C→2;
                // two layers with the same name make Add throw, leaving the map partly filled.
                layerOrderDict.Add(layers[i].Name, i);
            }
        }

        /// <summary>
        /// Private, so the only instance comes through Instance.
        /// </summary>
        private LayerSortHelper()
        {
            layerOrderDict = new Dictionary<string, int>();
        }
    }
}
