using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// What the building-area copy reads and sets of a component: how it was made, the storey it
    /// stands on (or is to be moved to), its parent and sub-components in the active project, and
    /// where a copy of it was made.
    /// </summary>
    public partial class ModelInstance
    {
        private Guid? m_hostLayerId;

        /// <summary>
        /// Made by hand (or from the model), not laid out automatically.
        /// </summary>
        public bool IsManual
        {
            get { return Mode != ComponentCreateMode.AutoLayout; }
            set
            {
                if (value == IsManual) return;
                Mode = value ? ComponentCreateMode.Translate : ComponentCreateMode.AutoLayout;
            }
        }

        /// <summary>
        /// The storey the component stands on: its define's, until it is set to another (where an
        /// update of the component moves it).
        /// </summary>
        public Guid HostLayerId
        {
            get { return m_hostLayerId ?? (ComponentDef == null ? Guid.Empty : ComponentDef.LayerId); }
            set { m_hostLayerId = value; }
        }

        /// <summary>
        /// The storey of HostLayerId in the active project (null when it has none).
        /// </summary>
        public Layer HostLayer
        {
            get
            {
                var model = ActiveModel;
                return model == null ? null : model.ProjLayerMgr.GetLayer(HostLayerId);
            }
        }

        /// <summary>
        /// Whether a viewer and a search index have the component's latest state (set when it is
        /// copied; nothing here sends it).
        /// </summary>
        public bool IsViewerSync { get; set; }

        public bool IsSendToEs { get; set; }

        /// <summary>
        /// The point of the view the component was copied at.
        /// </summary>
        public XYZ Origin { get; set; }

        /// <summary>
        /// The component's sub-components in the active project.
        /// </summary>
        public IList<ModelInstance> SubInstances
        {
            get
            {
                var model = ActiveModel;
                return model == null || ChildrenIds == null ? new List<ModelInstance>()
                    : ChildrenIds.Select(id => model.ModelComponentManager.GetComponentInstance(id)).Where(c => c != null).ToList();
            }
        }

        /// <summary>
        /// The component's parent in the active project (null when it has none).
        /// </summary>
        public ModelInstance ParentInstance
        {
            get
            {
                var model = ActiveModel;
                return model == null || ParentId == Guid.Empty ? null : model.ModelComponentManager.GetComponentInstance(ParentId);
            }
        }

        private static IRevitModel ActiveModel
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.ActiveRevitModel;
            }
        }
    }
}
