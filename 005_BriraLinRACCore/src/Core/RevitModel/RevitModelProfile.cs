using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// The views a schedule lists its properties under.
    /// </summary>
    public enum TypeView
    {
        Project,
        Layer,
        Component
    }

    /// <summary>
    /// A schedule of the project: the component properties it lists.
    /// </summary>
    public class ScheduleModel
    {
        private readonly IList<ComponentProperty> properties = new List<ComponentProperty>();

        public IList<ComponentProperty> Properties
        {
            get { return properties; }
        }
    }

    /// <summary>
    /// A project model as the rule service knows it: by its id as text.
    /// </summary>
    public class CurrentModelInfo
    {
        public CurrentModelInfo(IRevitModel model)
        {
            IDString = model.Id.ToString();
        }

        public string IDString { get; private set; }
    }

    /// <summary>
    /// A storey as the calculation filter reads it: switched on, its elevation (height) and its
    /// height (layer), in mm.
    /// </summary>
    public class StructureLayer
    {
        public bool switch_on { get; set; }

        public double height { get; set; }

        public double layer { get; set; }
    }

    /// <summary>
    /// The model's storeys, each switched on.
    /// </summary>
    public class ModelStructure
    {
        public ModelStructure(IEnumerable<DataEntity.ProjectDataEntity.Layer> layers)
        {
            structure = layers.Select(l => new StructureLayer { switch_on = true, height = l.Level, layer = l.Height }).ToList();
        }

        public IList<StructureLayer> structure { get; private set; }
    }

    /// <summary>
    /// What the project keeps in its Revit document: the storeys' rule (as the layer manager writes it)
    /// in a storage entity on the document's project information, its schedule and the rule its
    /// instances are sorted by. Writing needs the document's transaction open (IRevitModel.Excute).
    /// </summary>
    public class RevitModelProfile
    {
        private static readonly Guid ProfileSchemaGuid = new Guid("6D4C1B3E-2F0A-4C55-9E61-7B2A3D8E5F10");
        private const string LayerConfigRuleField = "LayerConfigRule";

        private readonly IRevitModel model;
        private readonly ScheduleModel scheduleModel = new ScheduleModel();
        private readonly IDictionary<Type, object> docData = new Dictionary<Type, object>();

        public RevitModelProfile(IRevitModel model)
        {
            this.model = model;
        }

        /// <summary>
        /// The project's schedule.
        /// </summary>
        public ScheduleModel ScheduleModel
        {
            get { return scheduleModel; }
        }

        /// <summary>
        /// The rule the schedule's instances are sorted by; null sorts nothing.
        /// </summary>
        public object SortRule { get; set; }

        /// <summary>
        /// The project's storey manager.
        /// </summary>
        public IProjLayerManager GetLayerManager()
        {
            return model.ProjLayerMgr;
        }

        /// <summary>
        /// Stores the storeys' rule in the document.
        /// </summary>
        public void SetLayerConfigRule(string rule)
        {
            var schema = GetSchema();
            var holder = model.document;
            var entity = holder.GetEntity(schema);
            if (!entity.IsValid())
            {
                entity = Creation.NewEntity(schema);
            }
            entity.Set<string>(LayerConfigRuleField, rule);
            holder.SetEntity(entity);
        }

        /// <summary>
        /// The document's data of a kind kept for the session (while the document is open); the first time, a new one.
        /// </summary>
        public T GetDocData<T>() where T : class, new()
        {
            object data;
            if (!docData.TryGetValue(typeof(T), out data))
            {
                data = new T();
                docData[typeof(T)] = data;
            }
            return (T)data;
        }

        /// <summary>
        /// Keeps the data for the session, in place of the document's data of its kind.
        /// </summary>
        public void SetDocData(object data)
        {
            docData[data.GetType()] = data;
        }

        /// <summary>
        /// Drops what the project keeps in the document: its storage entity is replaced by an empty one.
        /// </summary>
        public void DeleteProjectGridStorage()
        {
            model.document.SetEntity(Creation.NewEntity(GetSchema()));
        }

        private static ICreationApplication Creation
        {
            get { return MefContainer.Container.GetExportedValue<ICreationApplication>(); }
        }

        private ISchema GetSchema()
        {
            var schema = Creation.Lookup(ProfileSchemaGuid);
            if (schema != null)
            {
                return schema;
            }
            var builder = Creation.NewSchemaBuilder(ProfileSchemaGuid);
            builder.SetSchemaName("RacProjectProfile");
            builder.AddSimpleField(LayerConfigRuleField, typeof(string));
            return builder.Finish();
        }
    }
}
