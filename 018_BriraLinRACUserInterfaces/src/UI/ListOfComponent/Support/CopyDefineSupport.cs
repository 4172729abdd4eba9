using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent
{
    /// <summary>
    /// The copy-define window's services: the current project model's managers and the add-in's.
    /// </summary>
    public sealed class RacModelBridge
    {
        private static readonly RacModelBridge instance = new RacModelBridge();

        public static RacModelBridge Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The service of the type: the current project model's manager of it, else the add-in's
        /// (null when there is none).
        /// </summary>
        public T Get<T>() where T : class
        {
            var container = MefContainer.Container;
            if (container == null)
            {
                return null;
            }
            var model = container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (model != null)
            {
                object managed = null;
                if (typeof(T) == typeof(IPropertyManager)) managed = model.ComponentPropertyMgr;
                else if (typeof(T) == typeof(IProjLayerManager)) managed = model.ProjLayerMgr;
                else if (typeof(T) == typeof(IModelComponentManager)) managed = model.ModelComponentManager;
                if (managed != null)
                {
                    return (T)managed;
                }
            }
            if (typeof(T) == typeof(IRacTransactionManager)) return (T)(object)new RacTransactionManager();
            if (typeof(T) == typeof(IMainModel)) return (T)(object)new MainModel();
            if (typeof(T) == typeof(IUserDialogService)) return (T)(object)new UserDialogService();
            return container.GetExportedValueOrDefault<T>();
        }
    }

    /// <summary>
    /// Changes to the project model made together.
    /// </summary>
    public interface IRacTransactionManager
    {
        RacTransaction StartTransaction();
    }

    /// <summary>
    /// A group of changes to the project model: they are made as they come (the project file keeps
    /// them when the document is saved); Commit closes the group.
    /// </summary>
    public sealed class RacTransaction : IDisposable
    {
        public bool IsCommitted { get; private set; }

        public void Commit()
        {
            IsCommitted = true;
        }

        public void Dispose()
        {
        }
    }

    internal sealed class RacTransactionManager : IRacTransactionManager
    {
        public RacTransaction StartTransaction()
        {
            return new RacTransaction();
        }
    }

    /// <summary>
    /// The project model as a whole.
    /// </summary>
    public interface IMainModel
    {
        void EnsureTransactionCommited();
    }

    internal sealed class MainModel : IMainModel
    {
        /// <summary>
        /// The changes are in the project model as soon as they are made: nothing waits.
        /// </summary>
        public void EnsureTransactionCommited()
        {
        }
    }

    /// <summary>
    /// Questions to the user.
    /// </summary>
    public interface IUserDialogService
    {
        void YesNoDialog(string message, Action yes, Action no);
    }

    internal sealed class UserDialogService : IUserDialogService
    {
        public void YesNoDialog(string message, Action yes, Action no)
        {
            var answer = System.Windows.MessageBox.Show(message, "提示", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            var action = answer == System.Windows.MessageBoxResult.Yes ? yes : no;
            if (action != null)
            {
                action();
            }
        }
    }

    /// <summary>
    /// A Revit side handler of new layers (none is registered in this product: the layers are the
    /// project's storeys).
    /// </summary>
    public interface IRevitEventHandler
    {
        void NewRvtLayerIdDelegate2Execute(Autodesk.Revit.DB.Level level);
    }

    /// <summary>
    /// What the copy-define window tells the user.
    /// </summary>
    public static class MessageCenter
    {
        public static void CopyComponentDefineMessage()
        {
            Common.MessageService.Instance.ShowMessageBox("构件定义已复制到所选楼层。");
        }
    }

    /// <summary>
    /// Display names of the copy-define tree.
    /// </summary>
    public static class Entity
    {
        /// <summary>
        /// The source layer's own entry.
        /// </summary>
        public const string NameKeyWithCode = "当前层";
    }

    /// <summary>
    /// The keys of a layer's properties the copy-define window reads.
    /// </summary>
    public static class LayerPropertyStandard
    {
        public const string name = "Name";
    }

    /// <summary>
    /// The keys of another version's define parameters (part type, specified amount, mark, colour)
    /// the copy-define window sets on a new define; this product's defines have none of them.
    /// </summary>
    public static class ModelDefineParameterStandard
    {
        public const string PARTTYPE = "PARTTYPE";
        public const string SPECIFIECDAMOUNT = "SPECIFIECDAMOUNT";
        public const string IsMarked = "IsMarked";
        public const string Color = "Color";

        /// <summary>
        /// A new define follows the project's calculation rule.
        /// </summary>
        public static readonly Guid DefaultRuleId = Guid.Empty;
    }

    /// <summary>
    /// The changes the project model waits to take (this product takes each change at once: none wait).
    /// </summary>
    public sealed class OperationPool
    {
        private static readonly OperationPool instance = new OperationPool();

        public static OperationPool Instance
        {
            get { return instance; }
        }

        public IList<ModelDefine> Enum_ModelDefineOperations(ModifyType type)
        {
            return new List<ModelDefine>();
        }
    }

    /// <summary>
    /// The Revit side of the copy-define window: the document's levels of the layers copied to.
    /// </summary>
    public sealed class RevitModel
    {
        private readonly IRevitModel _model;

        public RevitModel(IRevitModel model)
        {
            _model = model;
        }

        /// <summary>
        /// The document's levels of the given names (the project's storeys are its levels: a
        /// storey without one gets none here).
        /// </summary>
        public List<Autodesk.Revit.DB.Level> CreateAxisLayers(IList<string> names)
        {
            var document = _model == null ? null : _model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            if (document == null)
            {
                return new List<Autodesk.Revit.DB.Level>();
            }
            return new Autodesk.Revit.DB.FilteredElementCollector(document.RvtDocument).OfClass(typeof(Autodesk.Revit.DB.Level))
                .Cast<Autodesk.Revit.DB.Level>().Where(l => names.Contains(l.Name)).ToList();
        }
    }

    /// <summary>
    /// The current project model, for a while.
    /// </summary>
    public sealed class RevitContext : IDisposable
    {
        public RevitContext(object entity)
        {
            Entity = entity;
        }

        public object Entity { get; private set; }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The calls the copy-define window makes on this product's managers.
    /// </summary>
    public static class CopyDefineExtensions
    {
        public static RevitContext BeginRevitContext(this IRevitModelManager manager)
        {
            return new RevitContext(new RevitModel(manager.ActiveRevitModel));
        }

        /// <summary>
        /// The layers a define can be copied to from the layer: the project's other layers.
        /// </summary>
        public static IList<Layer> FindKidLayers(this IProjLayerManager manager, Layer layer, bool withSelf)
        {
            return manager.Layers.Where(l => withSelf || l.Id != layer.Id).ToList();
        }

        /// <summary>
        /// A value of the layer of the id (its property of that name); the default when there is none.
        /// </summary>
        public static T InvokeGetValue<T>(this IPropertyManager manager, Guid id, string key)
        {
            var models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            var layer = models.ActiveRevitModel == null ? null : models.ActiveRevitModel.ProjLayerMgr.GetLayer(id);
            var property = layer == null ? null : typeof(Layer).GetProperty(key);
            var value = property == null ? null : property.GetValue(layer, null);
            return value is T ? (T)value : default(T);
        }

        /// <summary>
        /// Another version's define parameter: this product's defines have none, so nothing is set.
        /// </summary>
        public static void UpdatePropertyValue(this IPropertyManager manager, Guid defineId, string key, object value)
        {
        }

        public static int TryToGetInt32(this Guid id, string key)
        {
            return 0;
        }

        public static double TryToGetDouble(this Guid id, string key)
        {
            return 0;
        }

        public static bool TryToGetBoolean(this Guid id, string key)
        {
            return false;
        }

        /// <summary>
        /// A define of the type on the layer, named as its component class; added to the model.
        /// </summary>
        public static Guid Revit_CreateModelDefine(this IModelComponentManager manager, Guid layerId, ComponentType type)
        {
            var componentClass = MefContainer.Container.GetExportedValue<IComponentGroupManager>().GetComponent(type);
            var define = manager.CreateComponentDefine(componentClass == null ? ((int)type).ToString() : componentClass.Name, layerId, type);
            manager.AddComponentDefine(define);
            return define.Id;
        }

        public static ModelDefine GeModelDefineById(this IModelComponentManager manager, Guid id)
        {
            return manager.GetComponentDefine(id);
        }

        public static void AssociationLayerIdToModelDefine(this IModelComponentManager manager, Guid layerId, Guid defineId)
        {
            var define = manager.GetComponentDefine(defineId);
            if (define != null)
            {
                define.LayerId = layerId;
            }
        }

        public static IList<ModelDefine> FindModelDefinesByLayerIdxxx(this IModelComponentManager manager, Guid layerId)
        {
            return manager.GetLayerComponentDefines(layerId).Values.SelectMany(d => d).ToList();
        }

        public static IList<ModelDefine> FindModelDefinesByLayerIdxxx(this IModelComponentManager manager, Guid layerId, ComponentType type)
        {
            return manager.GetComponentDefines(layerId, type);
        }

        /// <summary>
        /// Another version drove defines from their layer; this product's defines are not driven by
        /// their layer, so nothing is to be undone.
        /// </summary>
        public static void ModifyModelDefineHandleWithLayerDriving(this IModelComponentManager manager, Guid defineId)
        {
        }

        public static ComponentGroupID GetDefaultGroupId(this IComponentGroupManager manager, ComponentType type)
        {
            var componentClass = manager.GetComponent(type);
            return componentClass == null ? default(ComponentGroupID) : componentClass.GroupId;
        }

        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                list.Add(item);
            }
        }
    }
}
