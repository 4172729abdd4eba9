using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using Types = BriraLin.RAC.Core.DB.Component.Types;

namespace ComponentManagerAPI
{
    /// <summary>
    /// The project's components as the component selection pane reads them: by component type, then by
    /// model file (the project document and its linked models).
    /// </summary>
    public class ComponentMgr
    {
        public ComponentMgr(IRevitModelManager revitModelManager, IComponentGroupManager groupManager)
        {
            ComponentTypeManager = new ComponentTypeManager(revitModelManager, groupManager);
            ComponentInstanceManager = new ComponentInstanceManager(revitModelManager);
        }

        public ComponentTypeManager ComponentTypeManager { get; private set; }

        public ComponentInstanceManager ComponentInstanceManager { get; private set; }
    }

    public class ComponentTypeManager
    {
        private readonly IRevitModelManager _revitModelManager;
        private readonly IComponentGroupManager _groupManager;

        public ComponentTypeManager(IRevitModelManager revitModelManager, IComponentGroupManager groupManager)
        {
            _revitModelManager = revitModelManager;
            _groupManager = groupManager;
        }

        /// <summary>
        /// The component types the active project model has components of, each with the model files
        /// holding them.
        /// </summary>
        public IList<ComponentType> GetAllTypes()
        {
            var model = _revitModelManager == null ? null : _revitModelManager.ActiveRevitModel;
            if (model == null || model.ModelComponentManager == null)
            {
                return new List<ComponentType>();
            }
            return model.ModelComponentManager.GetAllComponentInstances()
                .GroupBy(i => i.ComponentType).OrderBy(g => (int)g.Key)
                .Select(g =>
                {
                    var componentClass = _groupManager == null ? null : _groupManager.GetComponent(g.Key);
                    var type = new ComponentType(g.Key, componentClass == null ? g.Key.ToString() : componentClass.Name);
                    foreach (var file in g.GroupBy(i => i.LinkInstanceId ?? string.Empty))
                    {
                        var link = string.IsNullOrEmpty(file.Key) ? null : model.GetRevitModelByLinkInstanceId(file.Key);
                        var document = string.IsNullOrEmpty(file.Key) ? model.ModelDoc : link == null ? null : link.ModelDoc;
                        if (document != null)
                        {
                            type.ModelDefines.Add(new ModelDefine(g.Key, file.Key, document.Title));
                        }
                    }
                    return type;
                }).ToList();
        }
    }

    public class ComponentInstanceManager
    {
        private readonly IRevitModelManager _revitModelManager;

        public ComponentInstanceManager(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;
        }

        /// <summary>
        /// The components of the define's type in the define's model file.
        /// </summary>
        public IList<ModelInstance> GetOwnerModelInstancesInModelDefine(ModelDefine define)
        {
            var model = _revitModelManager == null ? null : _revitModelManager.ActiveRevitModel;
            if (model == null || model.ModelComponentManager == null)
            {
                return new List<ModelInstance>();
            }
            return model.ModelComponentManager.GetComponentInstances(define.TypeId)
                .Where(i => (i.LinkInstanceId ?? string.Empty) == define.LinkInstanceId).ToList();
        }
    }

    /// <summary>
    /// A component type (构件类型) of the project with the model files holding its components.
    /// </summary>
    public class ComponentType
    {
        public ComponentType(Types.ComponentType typeId, string name)
        {
            TypeId = typeId;
            Name = name;
            ModelDefines = new List<ModelDefine>();
        }

        public Types.ComponentType TypeId { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The icon of the type's nodes.
        /// </summary>
        public string IconPath
        {
            get { return "pack://siteoforigin:,,,/Icons/ModelIcons/default.png"; }
        }

        public IList<ModelDefine> ModelDefines { get; private set; }
    }

    /// <summary>
    /// A model file holding components of a type: the project document or a linked model.
    /// </summary>
    public class ModelDefine
    {
        public ModelDefine(Types.ComponentType typeId, string linkInstanceId, string fileName)
        {
            TypeId = typeId;
            LinkInstanceId = linkInstanceId ?? string.Empty;
            UniqueId = fileName;
            RevitModel = new RevitModelFile(fileName);
        }

        public Types.ComponentType TypeId { get; private set; }

        /// <summary>
        /// The link instance of a linked model; empty for the project document.
        /// </summary>
        public string LinkInstanceId { get; private set; }

        /// <summary>
        /// The model file's name (its document's title).
        /// </summary>
        public string UniqueId { get; private set; }

        public RevitModelFile RevitModel { get; private set; }

        /// <summary>
        /// The component of the element with this unique id among the file's components; null when none.
        /// </summary>
        public ModelInstance ModelInstance(string uniqueId)
        {
            return RevitModel.Instances.FirstOrDefault(i => i.UniqueId == uniqueId);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ModelDefine;
            return other != null && other.TypeId == TypeId && other.LinkInstanceId == LinkInstanceId;
        }

        public override int GetHashCode()
        {
            return ((int)TypeId * 397) ^ LinkInstanceId.GetHashCode();
        }
    }

    /// <summary>
    /// A model file and the components read from it.
    /// </summary>
    public class RevitModelFile
    {
        public RevitModelFile(string fileName)
        {
            Data = new RevitModelData { File = new RevitFileInfo { FileName = fileName } };
            Instances = new List<ModelInstance>();
        }

        public RevitModelData Data { get; private set; }

        public IList<ModelInstance> Instances { get; set; }
    }

    public class RevitModelData
    {
        public RevitFileInfo File { get; set; }
    }

    public class RevitFileInfo
    {
        public string FileName { get; set; }
    }
}
