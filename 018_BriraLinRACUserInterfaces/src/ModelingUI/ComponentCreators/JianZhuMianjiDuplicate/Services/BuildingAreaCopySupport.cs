using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.Framework;
using BriraLin.RAC.Core.BuildingAreaDatas;
using BriraLin.RAC.Core.Core.BuildingAreaManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitClient.Core
{
    /// <summary>
    /// A building area (建筑面积) of a storey: a building-area component, its name, the storey it
    /// is on, and the component it was copied from (its id as text; empty for an original).
    /// </summary>
    public class BuildingAreaRevitEntity
    {
        public Guid Id { get; set; }

        public Guid LayerId { get; set; }

        public string ModelName { get; set; }

        public string IdEntMappingData { get; set; }
    }

    /// <summary>
    /// What the building-area copy reads and does on the active project: its building areas by
    /// storey, the components of an area, copies of components made and recorded with their source,
    /// its transaction.
    /// </summary>
    public static class BuildingAreaCopyExtensions
    {
        private static readonly ConditionalWeakTable<ModelInstance, ModelInstance> sources = new ConditionalWeakTable<ModelInstance, ModelInstance>();
        private static readonly IDictionary<Autodesk.Revit.DB.Document, Autodesk.Revit.DB.TransactionGroup> groups = new Dictionary<Autodesk.Revit.DB.Document, Autodesk.Revit.DB.TransactionGroup>();

        private static IRevitModel ActiveModel
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.ActiveRevitModel;
            }
        }

        /// <summary>
        /// The building areas of the storeys.
        /// </summary>
        public static List<BuildingAreaRevitEntity> GetByLayers(this IBuildingAreaWithLayersManager manager, IList<Layer> layers)
        {
            return layers.SelectMany(layer => manager.GetByLayerWithShareParameters(layer)).ToList();
        }

        /// <summary>
        /// The building areas of a storey, each with the component it was copied from when it is a
        /// copy (as the manager records the storey's copies).
        /// </summary>
        public static IList<BuildingAreaRevitEntity> GetByLayerWithShareParameters(this IBuildingAreaWithLayersManager manager, Layer layer)
        {
            var model = ActiveModel;
            if (model == null || layer == null) return new List<BuildingAreaRevitEntity>();
            BuildingAreaDataOneLayer data = manager.BuildingAreaInfos.Where(p => p.Key != null && p.Key.Id == layer.Id).Select(p => p.Value).FirstOrDefault();
            return model.ModelComponentManager.GetComponentInstances(ComponentType.JianZhuMianJi)
                .Where(instance => instance.HostLayerId == layer.Id)
                .Select(instance =>
                {
                    var pair = data == null || data.CompareInstances == null ? null
                        : data.CompareInstances.FirstOrDefault(c => c.CurrentInstance == instance && c.SourceInstance != instance);
                    return new BuildingAreaRevitEntity
                    {
                        Id = instance.Id,
                        LayerId = layer.Id,
                        ModelName = instance.ComponentDef == null ? instance.Name : instance.ComponentDef.Name,
                        IdEntMappingData = pair == null || pair.SourceInstance == null ? string.Empty : pair.SourceInstance.Id.ToString()
                    };
                }).ToList();
        }

        /// <summary>
        /// The components of an area: the component of the id and its sub-components.
        /// </summary>
        public static List<ModelInstance> GetModelInstancesByParentId(this IModelComponentManager manager, Guid parentId)
        {
            var parent = manager.GetComponentInstance(parentId);
            if (parent == null) return new List<ModelInstance>();
            var result = new List<ModelInstance> { parent };
            result.AddRange(parent.SubInstances);
            return result;
        }

        /// <summary>
        /// A copy of a component (of its define, on its element), not yet in the project; its
        /// source is kept with it.
        /// </summary>
        public static ModelInstance CopyModelInstance(this IModelComponentManager manager, ModelInstance source)
        {
            var copy = manager.CreateComponentInstance(source.RvtId, source.ComponentDef as ModelDefine);
            copy.Name = source.Name;
            copy.Mode = source.Mode;
            sources.Remove(copy);
            sources.Add(copy, source);
            return copy;
        }

        /// <summary>
        /// The component a copy was made of (null for one that is no copy).
        /// </summary>
        public static ModelInstance SourceOf(ModelInstance copy)
        {
            ModelInstance source;
            return sources.TryGetValue(copy, out source) ? source : null;
        }

        /// <summary>
        /// Whether the component's element is in a (Revit) group.
        /// </summary>
        public static bool IsModelIntanceInElemGroup(this IPropertyManager manager, ModelInstance instance)
        {
            var model = ActiveModel;
            var element = model == null ? null : model.ModelComponentManager.GetRevitElement(instance);
            return element != null && element.GroupId != null && element.GroupId.IntegerValue > 0;
        }

        /// <summary>
        /// The properties set by hand of the component of the id.
        /// </summary>
        public static InstancePropertyMap GetPropertyInstanceByModelId(this IPropertyManager manager, Guid id)
        {
            return manager.GetInstancePropertyMap(id, true);
        }

        /// <summary>
        /// Begins the project's transaction: one undo step (a transaction group) of its document.
        /// </summary>
        public static void StartTransaction(this IRevitModelManager manager, string transactionName)
        {
            var document = manager.Document as BriraLin.RvtWrapper.DB.Document;
            if (document == null || groups.ContainsKey(document.RvtDocument)) return;
            var group = new Autodesk.Revit.DB.TransactionGroup(document.RvtDocument, transactionName);
            group.Start();
            groups.Add(document.RvtDocument, group);
        }

        /// <summary>
        /// Ends the project's transaction: its changes make one undo step.
        /// </summary>
        public static void CommitTransaction(this IRevitModelManager manager)
        {
            var document = manager.Document as BriraLin.RvtWrapper.DB.Document;
            Autodesk.Revit.DB.TransactionGroup group;
            if (document == null || !groups.TryGetValue(document.RvtDocument, out group)) return;
            groups.Remove(document.RvtDocument);
            group.Assimilate();
        }

        /// <summary>
        /// The component stands on its host storey: it is moved there when it was set to another.
        /// </summary>
        public static void Update(this ModelInstance instance)
        {
            var model = ActiveModel;
            if (model == null || instance.ComponentDef == null || instance.ComponentDef.LayerId == instance.HostLayerId) return;
            model.ModelComponentManager.ModifyModelInstanceLayer(instance, instance.HostLayerId);
        }

        /// <summary>
        /// A copy joins the project: on its host storey, recorded there with its source.
        /// </summary>
        public static void Create(this ModelInstance copy)
        {
            var model = ActiveModel;
            if (model == null) return;
            Guid host = copy.HostLayerId;
            model.ModelComponentManager.AddComponentInstance(copy);
            if (copy.ComponentDef != null && copy.ComponentDef.LayerId != host)
            {
                model.ModelComponentManager.ModifyModelInstanceLayer(copy, host);
            }
            var source = SourceOf(copy);
            Layer layer = model.ProjLayerMgr.GetLayer(host);
            if (source == null || layer == null || model.BuildingAreaWithLayersManager == null) return;
            var infos = model.BuildingAreaWithLayersManager.BuildingAreaInfos;
            Layer key = infos.Keys.FirstOrDefault(k => k != null && k.Id == host) ?? layer;
            BuildingAreaDataOneLayer data;
            if (!infos.TryGetValue(key, out data) || data == null)
            {
                infos[key] = data = new BuildingAreaDataOneLayer();
            }
            data.IsCopy = true;
            data.SourceLayer = source.HostLayer;
            if (data.CompareInstances == null) data.CompareInstances = new List<CopyAndSourceInstance>();
            data.CompareInstances.Add(new CopyAndSourceInstance { CurrentInstance = copy, SourceInstance = source });
        }
    }

    /// <summary>
    /// The names a component type goes by: its kind of component (floors, finishes, or the type's
    /// own name) and its name in the project's component classes.
    /// </summary>
    public static class ComponentTypeNames
    {
        public static string Discriminator(this ComponentType type)
        {
            switch (type)
            {
                case ComponentType.Ban:
                case ComponentType.YuZhiBan:
                case ComponentType.XuanTiaoBan:
                    return "Floor";
                case ComponentType.DiMian:
                case ComponentType.TianPeng:
                case ComponentType.TiJiao:
                case ComponentType.QiangQun:
                case ComponentType.QiangMian:
                case ComponentType.QiTaMian:
                    return "CoatingInstance";
                default:
                    return type.ToString();
            }
        }

        public static string Name(this ComponentType type)
        {
            var groups = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IComponentGroupManager>();
            var component = groups == null ? null : groups.GetComponent(type);
            return component == null || string.IsNullOrEmpty(component.Name) ? type.ToString() : component.Name;
        }
    }
}

namespace BriraLin.RAC.Core.Core.TagInstHelper
{
    /// <summary>
    /// The parts of a building area a copy takes along: its floors (楼板) and finishes (粉刷), their
    /// properties set by hand; the floors copied join the project together.
    /// </summary>
    public static class ComponentService
    {
        private static readonly List<ModelInstance> pending = new List<ModelInstance>();

        private static IRevitModel ActiveModel
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.ActiveRevitModel;
            }
        }

        /// <summary>
        /// Copies the area's floors under the copy (they join the project with the others); true
        /// when it had some.
        /// </summary>
        public static bool CreationFloorFromBuildAreaWhenDuplicate(ModelInstance source, ModelInstance copy, string handlerAssembly)
        {
            return CopyChildren(source, copy, child => child.ComponentType == ComponentType.Ban) > 0;
        }

        /// <summary>
        /// The copy takes the properties set by hand on the area.
        /// </summary>
        public static void UpdateBuildingAreaPropertyByModelInstanceForDuplicate(ModelInstance source, ModelInstance copy)
        {
            CopyProperties(source, copy, true);
        }

        /// <summary>
        /// The copy takes the area's calculated properties.
        /// </summary>
        public static void UpdateBuildingAreaPropertyByModelInstanceNew(ModelInstance copy)
        {
            var source = BriraLin.RAC.RevitClient.Core.BuildingAreaCopyExtensions.SourceOf(copy);
            if (source != null) CopyProperties(source, copy, false);
        }

        /// <summary>
        /// The copy's finishes (粉刷) under it take their parent's storey.
        /// </summary>
        public static void UpdateBuilidAreaPaintingAreaByModelInstance(ModelInstance copy, string handlerAssembly)
        {
            foreach (var finish in pending.Where(p => p.ParentId == copy.Id && IsFinish(p)))
            {
                finish.HostLayerId = copy.HostLayerId;
            }
        }

        /// <summary>
        /// Copies the area's finishes under the copy, with their properties set by hand.
        /// </summary>
        public static void duplicateCoatingProperty(ModelInstance source, ModelInstance copy)
        {
            CopyChildren(source, copy, IsFinish);
        }

        /// <summary>
        /// The floors and finishes copied join the project, on their copies' storeys.
        /// </summary>
        public static void InvokeDuplicateGenerateFloorCeiling()
        {
            var model = ActiveModel;
            if (model != null)
            {
                foreach (var child in pending)
                {
                    var parent = model.ModelComponentManager.GetComponentInstance(child.ParentId);
                    child.HostLayerId = parent == null ? child.HostLayerId : parent.HostLayerId;
                    BriraLin.RAC.RevitClient.Core.BuildingAreaCopyExtensions.Create(child);
                }
            }
            pending.Clear();
        }

        private static bool IsFinish(ModelInstance instance)
        {
            return instance.ComponentDef != null && instance.ComponentDef.Name != null && instance.ComponentDef.Name.Contains("粉刷");
        }

        private static int CopyChildren(ModelInstance source, ModelInstance copy, Func<ModelInstance, bool> which)
        {
            var model = ActiveModel;
            if (model == null) return 0;
            int count = 0;
            foreach (var child in source.SubInstances.Where(which))
            {
                var childCopy = BriraLin.RAC.RevitClient.Core.BuildingAreaCopyExtensions.CopyModelInstance(model.ModelComponentManager, child);
                childCopy.SetParent(copy);
                copy.AddChild(childCopy);
                CopyProperties(child, childCopy, true);
                pending.Add(childCopy);
                count++;
            }
            return count;
        }

        private static void CopyProperties(ModelInstance source, ModelInstance copy, bool isManual)
        {
            var model = ActiveModel;
            var map = model == null ? null : model.ComponentPropertyMgr.GetInstancePropertyMap(source.Id, isManual);
            if (map == null) return;
            foreach (ProfessionProperty property in map.GetProfessionProperties())
            {
                model.ComponentPropertyMgr.ModifyInstanceProperty(copy.Id, property, isManual);
            }
        }
    }
}

namespace BriraLin.RAC.Core.Core.EquipmentBoxPluginManager
{
    /// <summary>
    /// The class (and assembly) that holds the components of a component type.
    /// </summary>
    public class AssemblyDataEntity
    {
        public string FullClassName { get; set; }
    }

    /// <summary>
    /// The classes of the component types by the types' numbers (as text): every type's components
    /// are model instances.
    /// </summary>
    public class AssemblyManager
    {
        private static readonly AssemblyManager instance = new AssemblyManager();
        private readonly IDictionary<string, AssemblyDataEntity> assemblies;

        private AssemblyManager()
        {
            var type = typeof(ModelInstance);
            assemblies = Enum.GetValues(typeof(ComponentType)).Cast<ComponentType>().Select(t => ((int)t).ToString()).Distinct()
                .ToDictionary(id => id, id => new AssemblyDataEntity { FullClassName = type.FullName + ", " + type.Assembly.GetName().Name });
        }

        public static AssemblyManager GetInstance()
        {
            return instance;
        }

        public IDictionary<string, AssemblyDataEntity> Assemblies
        {
            get { return assemblies; }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Core
{
    /// <summary>
    /// Whether an entry is ticked.
    /// </summary>
    public enum CheckState
    {
        UnChecked,
        Checked
    }

    /// <summary>
    /// The point the components are made at: the origin of the active view (its sketch plane's).
    /// </summary>
    public static class ComponentApplication
    {
        public static XYZ ComponentCurrentViewPoint
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                var view = manager == null || manager.Document == null ? null : manager.Document.ActiveView;
                return view == null || view.SketchPlane == null ? new XYZ(0, 0, 0) : view.SketchPlane.GetPlane().Origin;
            }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Project
{
    /// <summary>
    /// The project's parameters: its zones and classifications (分区分类) as storeys; this product's
    /// projects have none.
    /// </summary>
    public class ProjectParameter
    {
        private readonly List<Layer> zoneCode = new List<Layer>();

        public IList<Layer> ZoneCode
        {
            get { return zoneCode; }
        }
    }

    /// <summary>
    /// The parameters of the project.
    /// </summary>
    public static class ProjectParameterConfigManager
    {
        private static readonly ProjectParameter parameter = new ProjectParameter();

        public static object ProjParameter
        {
            get { return parameter; }
        }
    }
}
