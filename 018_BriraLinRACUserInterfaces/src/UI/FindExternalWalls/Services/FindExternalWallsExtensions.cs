using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ExternalWallManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using ConstructType = BriraLin.RAC.Core.DB.Component.ConstructType;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services
{
    /// <summary>
    /// What the exterior-wall window and its search read of the project and its documents.
    /// </summary>
    public static class FindExternalWallsExtensions
    {
        /// <summary>
        /// The other product's id of the category of (brick) walls: this product's walls.
        /// </summary>
        private static readonly IDictionary<string, ComponentType> categoryTypes = new Dictionary<string, ComponentType>
        {
            { "104914c8-1f33-413a-8d21-82a161cc53f2", ComponentType.Qiang }
        };

        private static IRevitModelManager ModelManager
        {
            get { return MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>(); }
        }

        /// <summary>
        /// The path of the model file the instance is in: its link's, else the project's.
        /// </summary>
        public static string ExternalModelFilePath(this ModelInstance instance)
        {
            var manager = ModelManager;
            var model = manager == null ? null : manager.ActiveRevitModel;
            if (model == null) return null;
            if (!string.IsNullOrEmpty(instance.LinkInstanceId))
            {
                var link = model.GetRevitModelByLinkInstanceId(instance.LinkInstanceId);
                if (link != null) return link.PathName;
            }
            return model.PathName;
        }

        /// <summary>
        /// The active project's manager of a kind (its component manager, storey manager ...).
        /// </summary>
        public static T GetManager<T>(this IRevitModelManager manager) where T : class
        {
            var model = manager.ActiveRevitModel;
            if (model == null) return null;
            return typeof(IRevitModel).GetProperties().Concat(typeof(IRevitModelBase).GetProperties())
                .Where(p => typeof(T).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                .Select(p => p.GetValue(model, null) as T).FirstOrDefault(m => m != null);
        }

        /// <summary>
        /// The components of a category given by its id.
        /// </summary>
        public static ComponentCategoryInstances GetComponentCategoryById(this IModelComponentManager manager, string id)
        {
            ComponentType type;
            return categoryTypes.TryGetValue(id, out type) ? new ComponentCategoryInstances(manager, type) : null;
        }

        /// <summary>
        /// The instance's Revit element, as a wrapper of a kind.
        /// </summary>
        public static T GetElement<T>(this ModelInstance instance, bool fromLink) where T : class, IElement
        {
            var manager = ModelManager;
            var model = manager == null ? null : manager.ActiveRevitModel;
            return model == null ? null : model.ModelComponentManager.GetRevitElement(instance) as T;
        }

        /// <summary>
        /// The parameter of the instance's element of a name.
        /// </summary>
        public static IParameter GetParameterByTableName(this ModelInstance instance, string name)
        {
            var element = instance.GetElement<IElement>(false);
            return element == null ? null : element.LookupParameter(name);
        }

        /// <summary>
        /// The parameter's value as text.
        /// </summary>
        public static string GetValueAsString(this IParameter parameter)
        {
            return parameter.AsString() ?? parameter.AsValueString() ?? string.Empty;
        }

        /// <summary>
        /// The ids of the rooms of the components' model.
        /// </summary>
        public static IList<IElementId> RoomsVariablesIds(this IModelComponentManager manager)
        {
            var models = ModelManager;
            var model = models == null ? null : models.RevitModels.FirstOrDefault(m => m != null && m.ModelComponentManager == manager);
            return model == null || model.ModelDoc == null ? new List<IElementId>()
                : model.ModelDoc.GetAllElements().OfType<IRoom>().Select(r => r.Id).ToList();
        }

        /// <summary>
        /// The rooms of the active project's document of the ids.
        /// </summary>
        public static List<RoomData> CreateRooms(this ICreationApplication application, IList<IElementId> ids)
        {
            var manager = ModelManager;
            var document = manager == null ? null : manager.Document;
            if (document == null) return new List<RoomData>();
            return ids.Select(id => document.GetElement(id) as IRoom).Where(r => r != null).Select(r => new RoomData(r)).ToList();
        }

        /// <summary>
        /// 0 where the point and the coordinates coincide (within 0.001), else their order by X,
        /// then Y, then Z.
        /// </summary>
        public static int CompareTo(this XYZ point, double x, double y, double z)
        {
            const double tolerance = 0.001;
            if (Math.Abs(point.X - x) > tolerance) return point.X < x ? -1 : 1;
            if (Math.Abs(point.Y - y) > tolerance) return point.Y < y ? -1 : 1;
            if (Math.Abs(point.Z - z) > tolerance) return point.Z < z ? -1 : 1;
            return 0;
        }

        /// <summary>
        /// The document's elements, to narrow down.
        /// </summary>
        public static ElementQuery GetElements(this IDocument document)
        {
            return new ElementQuery(document.GetAllElements());
        }

        public static IParameter GetParameter(this IElement element, BuiltInParameter parameter)
        {
            return element.get_Parameter(parameter);
        }

        public static int GetIdValue(this IElementId id)
        {
            return id.IntegerValue;
        }

        public static ExternalEvent CreateExternalEvent(this UIApplication application, IExternalEventHandler handler)
        {
            return ExternalEvent.Create(handler);
        }

        /// <summary>
        /// The wrapper of a Revit view.
        /// </summary>
        public static IView GetViewFromDbView(this IRevitModelManager manager, Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.View view)
        {
            return RvtWrapperUtils.WapperElement(view) as IView;
        }

        /// <summary>
        /// The model document of the project being edited.
        /// </summary>
        public static ModelRevitProjectDocument CurrentModelDocument(this IRevitModelManager manager)
        {
            return ModelDocument.Of(manager.CurrentModel);
        }

        /// <summary>
        /// What the manager keeps of the storeys' exterior walls.
        /// </summary>
        public static IList<WallExtraData> Save(this IExternalWallsWithLayersManager manager)
        {
            return manager == null ? new List<WallExtraData>() : manager.ExternalWallInfo.Values.Where(v => v != null).SelectMany(v => v.WallData).ToList();
        }

        /// <summary>
        /// The member of an enumeration of a name (the default when none has it); a construct type
        /// by its name or code.
        /// </summary>
        public static T ToEnum<T>(this string text)
        {
            if (typeof(T).IsEnum)
            {
                try
                {
                    return (T)Enum.Parse(typeof(T), text, true);
                }
                catch (ArgumentException)
                {
                    return default(T);
                }
            }
            if (typeof(T) == typeof(ConstructType))
            {
                var groups = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IComponentGroupManager>();
                if (groups == null) return default(T);
                return (T)(object)groups.ConstructTypes.Values.SelectMany(d => d.Values).SelectMany(l => l)
                    .FirstOrDefault(c => c.Name == text || c.Code == text);
            }
            return default(T);
        }

        /// <summary>
        /// Makes sure the project has a component type (a define on the storey) of the type coded
        /// so, the code as its name.
        /// </summary>
        public static void AddComponentTypeAddOrChange(this IModelComponentManager manager, ComponentType type, string code, Guid layerId)
        {
            if (manager.GetComponentDefines(layerId, type).Any(d => d.Name == code)) return;
            manager.AddComponentDefine(manager.CreateComponentDefine(code, layerId, type));
        }
    }

    /// <summary>
    /// The components of a category.
    /// </summary>
    public class ComponentCategoryInstances
    {
        private readonly IModelComponentManager manager;
        private readonly ComponentType type;

        public ComponentCategoryInstances(IModelComponentManager manager, ComponentType type)
        {
            this.manager = manager;
            this.type = type;
        }

        public ComponentCategoryInstances InstanceManager
        {
            get { return this; }
        }

        public IList<ModelInstance> GetListInstanceModel()
        {
            return manager.GetComponentInstances(type);
        }
    }

    /// <summary>
    /// Elements narrowed by category.
    /// </summary>
    public class ElementQuery
    {
        private readonly IEnumerable<IElement> elements;

        public ElementQuery(IEnumerable<IElement> elements)
        {
            this.elements = elements;
        }

        public ElementQuery OfCategory(BuiltInCategory category)
        {
            return new ElementQuery(elements.Where(e => e.Category != null && e.Category.BuiltInCategory == category));
        }

        public IList<IElementId> ToElementIds()
        {
            return elements.Select(e => e.Id).ToList();
        }
    }

    /// <summary>
    /// An external event's work given as an action on the application.
    /// </summary>
    public class UnregisteredExternalEventRequest : IExternalEventHandler
    {
        private readonly Action<UIApplication> work;

        public UnregisteredExternalEventRequest(Action<UIApplication> work)
        {
            this.work = work;
        }

        public void Execute(UIApplication app)
        {
            work(app);
        }

        public string GetName()
        {
            return "UnregisteredExternalEventRequest";
        }
    }
}
