using System;
using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// Whether a screen has already worked the instance over (the component filter: its level
        /// is assigned).
        /// </summary>
        public bool IsDirty { get; set; }

        private IdDispatcher m_idDispatcher;
        private ModelInstanceRuntimeProperties m_runtimeProperties;

        /// <summary>
        /// What the calculation keeps on the instance while it runs.
        /// </summary>
        public ModelInstanceRuntimeProperties MyRuntimeProperties
        {
            get { return m_runtimeProperties ?? (m_runtimeProperties = new ModelInstanceRuntimeProperties()); }
        }

        /// <summary>
        /// The component type of the instance's define; Null without a define.
        /// </summary>
        public ComponentType ComponentType
        {
            get { return ComponentDef == null ? ComponentType.Null : ComponentDef.TypeId; }
        }

        /// <summary>
        /// The define of the instance (another name of ComponentDef).
        /// </summary>
        public ComponentDefine ComponentDefine
        {
            get { return ComponentDef; }
            set { ComponentDef = value; }
        }

        /// <summary>
        /// The instance Id.
        /// </summary>
        public Guid Guid
        {
            get { return Id; }
            set { Id = value; }
        }

        /// <summary>
        /// The instance Id (another spelling of Id).
        /// </summary>
        public Guid ID
        {
            get { return Id; }
        }

        private string m_name;

        /// <summary>
        /// The name of the instance: unless set, the name of its element (a component loaded from the project file).
        /// </summary>
        public string Name
        {
            get { return m_name ?? (Instance == null ? null : Instance.Name); }
            set { m_name = value; }
        }

        private IElement m_instance;

        /// <summary>
        /// The Revit element the instance stands for: unless set, the element of its RvtId in the current model's
        /// document, or in the linked document its LinkInstanceId names (a component loaded from the project file).
        /// </summary>
        public IElement Instance
        {
            get
            {
                if (m_instance == null && RvtId != null)
                {
                    var model = CurrentModel.Model;
                    var owner = model == null || string.IsNullOrEmpty(LinkInstanceId) ? model : model.GetRevitModelByLinkInstanceId(LinkInstanceId);
                    m_instance = owner == null || owner.ModelDoc == null ? null : owner.ModelDoc.GetElement(RvtId);
                }
                return m_instance;
            }
            set { m_instance = value; }
        }

        public IElement Element
        {
            get { return Instance; }
            set { Instance = value; }
        }

        /// <summary>
        /// The element as a wall, or null when it is none.
        /// </summary>
        public IWall IWall
        {
            get { return Instance as IWall; }
        }

        /// <summary>
        /// The document of the Revit element, or null.
        /// </summary>
        public IDocument Document
        {
            get { return Instance == null ? null : Instance.Document; }
        }

        /// <summary>
        /// The Revit unique id (the same value as RvtId).
        /// </summary>
        public string UniqueId
        {
            get { return RvtId; }
            set { RvtId = value; }
        }

        /// <summary>
        /// The location curve of the Revit element, or null when it has none (a point-located or
        /// unplaced element).
        /// </summary>
        public ICurve LocationCurve
        {
            get
            {
                var location = Instance == null ? null : Instance.Location as ILocationCurve;
                return location == null ? null : location.Curve;
            }
        }

        /// <summary>
        /// How the instance was picked for a calculation (by component, with its whole storey).
        /// </summary>
        public BriraLin.RAC.Core.Core.RevitModel.CalcType CalcType { get; set; }

        /// <summary>
        /// The storey (project layer) of the instance's define in the current model; null without one.
        /// </summary>
        public BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer Layer
        {
            get
            {
                var model = CurrentModel.Model;
                return ComponentDef == null || model == null || model.ProjLayerMgr == null ? null : model.ProjLayerMgr.GetLayer(ComponentDef.LayerId);
            }
        }

        /// <summary>
        /// The Id of the component the instance belongs to (its parent; Guid.Empty without one).
        /// </summary>
        public Guid BelongedComponentID
        {
            get { return ParentId; }
        }

        /// <summary>
        /// The Id of the define the instance is made from (Guid.Empty without a define).
        /// </summary>
        public Guid DefineByType
        {
            get { return ComponentDef == null ? Guid.Empty : ComponentDef.Id; }
        }

        /// <summary>
        /// The solid of the Revit element: its geometry's solids with volume (instance geometry
        /// included), joined into one; null without an element or a solid.
        /// </summary>
        public ISolid Solid
        {
            get
            {
                if (Instance == null)
                {
                    return null;
                }
                var creation = MefContainer.Container.GetExportedValue<ICreationApplication>();
                var solids = new List<ISolid>();
                CollectSolids(Instance.get_Geometry(creation.NewOptions()), solids);
                if (solids.Count == 0)
                {
                    return null;
                }
                var result = solids[0];
                if (solids.Count > 1)
                {
                    var booleanUtils = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>();
                    for (var i = 1; i < solids.Count; i++)
                    {
                        result = booleanUtils.ExecuteBooleanOperation(result, solids[i], BooleanOperationsType.Union);
                    }
                }
                return result;
            }
        }

        private static void CollectSolids(IGeometryElement geometry, IList<ISolid> solids)
        {
            if (geometry == null)
            {
                return;
            }
            foreach (var geometryObject in geometry)
            {
                var solid = geometryObject as ISolid;
                if (solid != null && solid.Volume > 0.0)
                {
                    solids.Add(solid);
                }
                var instance = geometryObject as IGeometryInstance;
                if (instance != null)
                {
                    CollectSolids(instance.GetInstanceGeometry(), solids);
                }
            }
        }

        /// <summary>
        /// Hands out ids for the objects made for this instance; the shared dispatcher unless one
        /// is set.
        /// </summary>
        public IdDispatcher IdDispatcher
        {
            get { return m_idDispatcher ?? IdDispatcher.Default; }
            set { m_idDispatcher = value; }
        }
    }
}
