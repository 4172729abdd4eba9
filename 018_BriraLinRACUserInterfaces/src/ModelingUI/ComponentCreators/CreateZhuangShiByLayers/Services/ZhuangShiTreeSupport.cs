using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RAC.Modeling.Core.ModelingComponent.Creators
{
    /// <summary>
    /// Which of a node's things a query takes: its children's, or its whole subtree's.
    /// </summary>
    public enum TreeMatch
    {
        Children,
        Recursion
    }

    public static class Predicates
    {
        public const TreeMatch MatchComponentsRecursion = TreeMatch.Recursion;
        public const TreeMatch MatchDefinesRecursion = TreeMatch.Recursion;
    }

    /// <summary>
    /// How two defines are compared: by their kind and name only, or by all their properties too.
    /// </summary>
    public static class CompareableData
    {
        public enum CompareType
        {
            ShortComparison,
            FullComparison
        }
    }

    /// <summary>
    /// A notice to the user.
    /// </summary>
    public static class RacNotifier
    {
        public static void Notify(string message)
        {
            MessageWindow.Show(message);
        }
    }

    /// <summary>
    /// A decoration component of the tree: a decoration of the project.
    /// </summary>
    public class ZhuangShiComponent
    {
        public ZhuangShiComponent(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        /// <summary>
        /// The node the component hangs under.
        /// </summary>
        public TreeNodeViewModel RacParent
        {
            get
            {
                var node = TreeNodeViewModel.NodeOf(this);
                return node == null ? null : node.Parent as TreeNodeViewModel;
            }
        }

        /// <summary>
        /// The component's element in the active project's document.
        /// </summary>
        public IElement GetElement()
        {
            var model = ZhuangShiExtensions.ActiveModel;
            return model == null ? null : model.ModelComponentManager.GetRevitElement(Instance);
        }
    }

    /// <summary>
    /// The rooms a decoration define goes on.
    /// </summary>
    public class RoomNodeData
    {
        public RoomNodeData(IList<IRoom> rooms, object define)
        {
            Rooms = rooms ?? new List<IRoom>();
            Define = define;
        }

        public IList<IRoom> Rooms { get; private set; }

        public object Define { get; private set; }
    }

    /// <summary>
    /// The rooms node of a decoration define: a node per room, the decorations marked on it under it.
    /// </summary>
    public class RoomNodeDataViewModel : TreeNodeViewModel
    {
        public RoomNodeDataViewModel(IList<IRoom> rooms, TreeNodeViewModel defineNode)
        {
            Name = "房间";
            Data = new RoomNodeData(rooms, defineNode == null ? null : defineNode.Data);
            foreach (IRoom room in rooms ?? new List<IRoom>())
            {
                AddChild(new TreeNodeViewModel { Name = room.Name, Data = room });
            }
        }

        /// <summary>
        /// The decorations of the define marked on the rooms are taken off the rooms' nodes.
        /// </summary>
        public void UnmarkAllRacPointifiers(ZhuangShiDefine define)
        {
            foreach (TreeNodeViewModel room in Children.OfType<TreeNodeViewModel>())
            {
                foreach (var mark in room.Children.OfType<TreeNodeViewModel>().Where(n => IsOf(n.Data as ZhuangShiComponent, define)).ToList())
                {
                    room.RemoveChild(mark);
                }
            }
        }

        private static bool IsOf(ZhuangShiComponent component, ZhuangShiDefine define)
        {
            return component != null && component.Instance.ComponentDef != null && component.Instance.ComponentDef.Id == define.Id;
        }
    }

    /// <summary>
    /// A project's decoration defines (those its decoration define manager keeps).
    /// </summary>
    public class ZhuangShiDefineStore
    {
        private readonly IList<ZhuangShiDefine> defines;

        public ZhuangShiDefineStore(IList<ZhuangShiDefine> defines)
        {
            this.defines = defines ?? new List<ZhuangShiDefine>();
        }

        /// <summary>
        /// The defines of a kind (with the empty ones when asked).
        /// </summary>
        public IList<T> GetDefines<T>(bool withEmpty)
        {
            return defines.Where(d => withEmpty || !string.IsNullOrEmpty(d.Name)).OfType<T>().ToList();
        }

        public void RemoveDefine(ZhuangShiDefine define)
        {
            defines.Remove(define);
        }

        public void RemoveDefines(IEnumerable<ComponentDefineBase> removed)
        {
            foreach (var define in removed.OfType<ZhuangShiDefine>().ToList())
            {
                defines.Remove(define);
            }
        }

        public void AddDefines(IList<ComponentDefineBase> added)
        {
            foreach (var define in added.OfType<ZhuangShiDefine>().Where(d => !defines.Contains(d)))
            {
                defines.Add(define);
            }
        }
    }

    /// <summary>
    /// Work on the active project's document in a transaction of its own.
    /// </summary>
    public class TransactionProcessor
    {
        public void Process(Action work, string name)
        {
            var model = ZhuangShiExtensions.ActiveModel;
            var document = model == null ? null : model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            if (document == null || document.RvtDocument.IsModifiable)
            {
                work();
                return;
            }
            using (var transaction = new Autodesk.Revit.DB.Transaction(document.RvtDocument, name))
            {
                transaction.Start();
                work();
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// What the decoration tree reads and does on the project.
    /// </summary>
    public static class ZhuangShiExtensions
    {
        internal static IRevitModel ActiveModel
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.ActiveRevitModel;
            }
        }

        /// <summary>
        /// A new wall-face decoration define, named after the project's defines (墙面装饰1, 2 ...) and
        /// added to them.
        /// </summary>
        public static ZhuangShiDefine CreateZhuangShiDefine(this IModelComponentManager manager)
        {
            var store = manager.ComponentDefineManager();
            var define = new ZhuangShiDefine(ComponentType.QiangMian, "墙面装饰" + (store.GetDefines<ZhuangShiDefine>(true).Count + 1));
            store.AddDefines(new ComponentDefineBase[] { define });
            return define;
        }

        /// <summary>
        /// The decoration defines of the components' project.
        /// </summary>
        public static ZhuangShiDefineStore ComponentDefineManager(this IModelComponentManager manager)
        {
            var revitModelManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = revitModelManager == null ? null : revitModelManager.RevitModels.FirstOrDefault(m => m != null && m.ModelComponentManager == manager);
            return new ZhuangShiDefineStore(model == null || model.ZhuangShiDefineManager == null ? null : model.ZhuangShiDefineManager.ZhuangShiDefines);
        }

        public static TransactionProcessor TransactionProcessor(this IModelComponentManager manager)
        {
            return new TransactionProcessor();
        }

        /// <summary>
        /// The node of the define in its tree, and that node's parent.
        /// </summary>
        public static TreeNodeViewModel RacComponent(this ZhuangShiDefine define)
        {
            return TreeNodeViewModel.NodeOf(define);
        }

        public static TreeNodeViewModel RacParent(this ZhuangShiDefine define)
        {
            var node = TreeNodeViewModel.NodeOf(define);
            return node == null ? null : node.Parent as TreeNodeViewModel;
        }

        /// <summary>
        /// Whether two defines are alike: of one kind, storey and name; with a full comparison of one
        /// height and width too.
        /// </summary>
        public static bool IsEquals(this ZhuangShiDefine define, ZhuangShiDefine other, CompareableData.CompareType compareType)
        {
            if (other == null) return false;
            bool alike = define.ComponentType == other.ComponentType && define.Name == other.Name
                && (define.Layer == null ? other.Layer == null : other.Layer != null && define.Layer.Id == other.Layer.Id);
            return compareType == CompareableData.CompareType.ShortComparison ? alike
                : alike && define.Height.Equals(other.Height) && define.Width.Equals(other.Width);
        }

        /// <summary>
        /// The define takes the value of a property its display rows show.
        /// </summary>
        public static void SetParameter(this object data, string propertyName)
        {
            var define = data as ZhuangShiDefine;
            if (define == null) return;
            foreach (var row in BriraLin.RAC.Core.Core.ComponentData.PropertyViewModel.RowsOf(define).Where(r => r.Name == propertyName))
            {
                row.WriteToDefine();
            }
        }

        /// <summary>
        /// The document the creation works in: the active project's.
        /// </summary>
        public static IDocument ActiveRvtDocument(this ICreationApplication application)
        {
            var model = ActiveModel;
            return model == null ? null : model.ModelDoc;
        }

        public static void Delete(this IElement element)
        {
            if (element != null) element.Document.Delete(element.Id);
        }
    }
}

namespace BriraLin.RvtWrapper.Core.Common
{
    /// <summary>
    /// Choices and emptiness tests.
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// The first value when the condition holds, else the second.
        /// </summary>
        public static T Return<T>(this bool condition, T whenTrue, T whenFalse)
        {
            return condition ? whenTrue : whenFalse;
        }

        public static bool IsNotEmpty<T>(this IEnumerable<T> items)
        {
            return items != null && items.Any();
        }

        public static bool IsNotEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }
    }
}

namespace BriraLin.RAC.Core.Core.ComponentData
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A row of a define's property panel: a property of the define, its group and value; a value
    /// set is written into the define (its height or width).
    /// </summary>
    public class PropertyViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        private static readonly ConditionalWeakTable<ZhuangShiDefine, List<PropertyViewModel>> rows = new ConditionalWeakTable<ZhuangShiDefine, List<PropertyViewModel>>();
        private object value;

        public PropertyViewModel(ZhuangShiDefine define, PropertyItem item)
        {
            Define = define;
            Item = item;
            value = item.Value;
            rows.GetOrCreateValue(define).Add(this);
        }

        /// <summary>
        /// The rows of a define.
        /// </summary>
        public static IList<PropertyViewModel> RowsOf(ZhuangShiDefine define)
        {
            return rows.GetOrCreateValue(define);
        }

        public ZhuangShiDefine Define { get; private set; }

        public PropertyItem Item { get; private set; }

        public string Name
        {
            get { return Item.Name; }
        }

        public string TabGroupName
        {
            get { return Item.HintMsg; }
        }

        public object ParamValue
        {
            get { return value; }
            set
            {
                this.value = value;
                RaisePropertyChanged(() => ParamValue);
            }
        }

        /// <summary>
        /// The define takes the row's value (its height or width, as a number).
        /// </summary>
        public void WriteToDefine()
        {
            double number;
            if (value == null || !double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return;
            if (Name == "高度") Define.Height = number;
            else if (Name == "宽度") Define.Width = number;
        }
    }
}

namespace BriraLin.RAC.Core.Logger
{
    public enum LogMessageType
    {
        INFO,
        WARNING,
        ERROR
    }

    /// <summary>
    /// The add-in's log.
    /// </summary>
    public static class Log
    {
        public static void AppendLog(LogMessageType type, string message)
        {
            var logger = BriraLin.Framework.FrameworkSetting.Logger;
            if (logger == null) return;
            if (type == LogMessageType.ERROR) logger.Error(message);
            else if (type == LogMessageType.WARNING) logger.Warn(message);
            else logger.Info(message);
        }
    }
}

namespace BriraLin.RAC.Core.Core.ComponentManager
{
    /// <summary>
    /// A component class as the property panel lists it: its component type, name, and the aliases
    /// of its type and group.
    /// </summary>
    public class ComponentClassEntry
    {
        public ComponentType ComponentType { get; set; }

        public string Name { get; set; }

        public string ComponentTypeAlias { get; set; }

        public string Alias { get; set; }
    }

    /// <summary>
    /// The component classes of the project's groups.
    /// </summary>
    public class ComponentClassCatalog
    {
        private readonly IComponentGroupManager groups;

        public ComponentClassCatalog(IComponentGroupManager groups)
        {
            this.groups = groups;
        }

        /// <summary>
        /// Every group's classes (named for their group).
        /// </summary>
        public IEnumerable<ComponentClassEntry> AllComponentClasses
        {
            get
            {
                return groups.ComponentClasses.SelectMany(p => p.Value.Select(c => Entry(p.Key, c)));
            }
        }

        /// <summary>
        /// The first class of the group of the name.
        /// </summary>
        public ComponentClassEntry GetComponentClass(string groupName)
        {
            return AllComponentClasses.First(c => c.Name == groupName);
        }

        private ComponentClassEntry Entry(ComponentGroupID group, ComponentClass component)
        {
            var componentGroup = groups.GetGroup(group);
            return new ComponentClassEntry
            {
                ComponentType = component.TypeId,
                Name = group.ToString(),
                ComponentTypeAlias = component.Name,
                Alias = componentGroup == null ? group.ToString() : componentGroup.GroupName
            };
        }
    }

    public static class ComponentClassCatalogExtensions
    {
        public static ComponentClassCatalog ComponentClassManager(this IComponentGroupManager groups)
        {
            return new ComponentClassCatalog(groups);
        }

        /// <summary>
        /// The active project's decoration defines of the group's component types.
        /// </summary>
        public static IList<object> GetComponentDefines(this IComponentGroupManager groups, ComponentGroupID group)
        {
            IList<ComponentClass> classes;
            if (!groups.ComponentClasses.TryGetValue(group, out classes)) return new List<object>();
            var types = new HashSet<ComponentType>(classes.Select(c => c.TypeId));
            var model = BriraLin.RAC.Modeling.Core.ModelingComponent.Creators.ZhuangShiExtensions.ActiveModel;
            return model == null || model.ZhuangShiDefineManager == null ? new List<object>()
                : model.ZhuangShiDefineManager.ZhuangShiDefines.Where(d => types.Contains(d.ComponentType)).Cast<object>().ToList();
        }
    }
}
