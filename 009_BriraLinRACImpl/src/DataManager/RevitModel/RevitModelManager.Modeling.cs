/*
 * Gives the modelling screens a context built from the current process's main window handle and
 * the document, the shared managers, the selection parameters, and the active model's layers and
 * component defines. Layers and ComponentDefines give an empty list when there is no active model
 * or manager.
 */
using System.Collections.Generic;
using System.Diagnostics;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.Impl.DataManager.RevitModel
{
    /// <summary>What the modelling screens read of the manager: the host and document, their definition lists.</summary>
    internal partial class RevitModelManager
    {
        private readonly CommonManager commonManager = new CommonManager();
        private ModuleManager moduleManager = new ModuleManager();

        public bool IsBackgroundProcess { get; set; }

        public ModelContextor Contextor
        {
            // A new context is built on each read, so it holds whatever document is current at
            // that moment.
            get { return new ModelContextor { RevitAppHandle = Process.GetCurrentProcess().MainWindowHandle, Document = Document }; }
        }

        public ModuleManager ModuleManager
        {
            get { return moduleManager; }
            set { moduleManager = value; }
        }

        public CommonManager CommonManager
        {
            get { return commonManager; }
        }

        public IList<BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer> Layers
        {
            get
            {
                // Returns the layer manager's own list, so edits to it change that list; the empty
                // fallback is a fresh, unstored list.
                return ActiveRevitModel == null || ActiveRevitModel.ProjLayerMgr == null
                    ? new List<BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer>()
                    : ActiveRevitModel.ProjLayerMgr.Layers;
            }
        }

        public SelectInstanceParams SelectInstanceParams { get; } = new SelectInstanceParams();

        public void UpdateCalcKind()
        {
            // CalcType keeps its earlier value until this copies the chosen type in.
            SelectInstanceParams.CalcType = SelectInstanceParams.ChoosedCalcType;
        }

        public bool SelectionOutdated { get; set; }

        public void RefreshSelection()
        {
            // Cleared before the event fires, so handlers read SelectionOutdated as false.
            SelectionOutdated = false;
            if (SelectionChanged != null)
            {
                SelectionChanged();
            }
        }

        public IList<ComponentDefine> ComponentDefines
        {
            get
            {
                // A new list on each read; adding to it leaves the manager's defines unchanged.
                var defines = new List<ComponentDefine>();
                if (ActiveRevitModel != null && ActiveRevitModel.ModelComponentManager != null)
                {
                    defines.AddRange(ActiveRevitModel.ModelComponentManager.GetAllComponentDefines());
                }
                return defines;
            }
        }
    }
}
