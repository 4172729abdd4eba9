/*
 * Builds the window that names a new room definition and creates it on the layer of the active
 * view's level. It also lets callers queue work to run once on the next definition created. On OK,
 * the click handler adds the definition to the active model's component manager, closes the
 * window, then drains the callbacks queued for that manager. Callers therefore register before the
 * window is confirmed. The tree helper maps each item to its list of children, and the static
 * service holds a host window handle and a document shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Utils.TreeOperation;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    /// <summary>
    /// The making of a new definition from the modelling screens: the window that asks its name
    /// (a room, 房间, of the active view's storey), the callbacks told of it, its type.
    /// </summary>
    public static class ModelDefineCreationExtensions
    {
        /// <summary>
        /// Keyed weakly by manager, so each manager has its own pending list and the table does not
        /// keep a manager alive.
        /// </summary>
        private static readonly ConditionalWeakTable<IRevitModelManager, List<Action<ModelDefine>>> created =
            new ConditionalWeakTable<IRevitModelManager, List<Action<ModelDefine>>>();

        /// <summary>The window making a definition; the screen's command registers what follows its making.</summary>
        public static Window GetModelSingleDefineCreation(this IRevitModelManager manager, Action<Action<ComponentType>> register)
        {
            IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
            // With no active model there is no window, so callers must handle null.
            if (model == null)
            {
                return null;
            }
            var name = new TextBox { Margin = new Thickness(8), Text = "房间" };
            var ok = new Button { Content = "确定", Width = 70, Margin = new Thickness(8), IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right };
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = "名称", Margin = new Thickness(8, 8, 8, 0) });
            panel.Children.Add(name);
            panel.Children.Add(ok);
            var window = new Window { Title = "新建构件", Width = 260, SizeToContent = SizeToContent.Height, WindowStartupLocation = WindowStartupLocation.CenterScreen, Content = panel };
            ok.Click += (sender, e) =>
            {
                // A blank or whitespace-only name leaves the window open and creates nothing.
                if (string.IsNullOrWhiteSpace(name.Text))
                {
                    return;
                }
                register(type => { });
                IModelComponentManager components = model.ModelComponentManager;
                // The name is trimmed, so "  客厅 " becomes "客厅".
                ModelDefine define = components.CreateComponentDefine(name.Text.Trim(), CurrentLayer(manager, model), ComponentType.FangJian);
                components.AddComponentDefine(define);
                window.Close();
                // The list is copied and cleared before any callback runs. Each callback is
                // therefore called exactly once, and one that registers again is queued for the
                // next definition rather than called now.
                List<Action<ModelDefine>> callbacks = created.GetOrCreateValue(manager);
                Action<ModelDefine>[] pending = callbacks.ToArray();
                callbacks.Clear();
                foreach (Action<ModelDefine> callback in pending)
                {
                    callback(define);
                }
            };
            return window;
        }

        /// <summary>What is done once the next definition is made (once).</summary>
        public static void RegisterNewDefineCreatedCommand(this IRevitModelManager manager, Action<ModelDefine> onCreated)
        {
            created.GetOrCreateValue(manager).Add(onCreated);
        }

        /// <summary>The definitions of the definition's type under it.</summary>
        public static void InitComponentDefineTreeBuilder(this IRevitModelManager manager, ComponentDefine define, TreeBuilder<ComponentDefine> tree)
        {
            tree.AddRoot(define);
            // Every other definition with the same type is a direct child of the root, so the tree
            // is one level deep; the definition itself is left out by Id.
            foreach (ComponentDefine other in manager.ComponentDefines.Where(d => d.TypeId == define.TypeId && d.Id != define.Id))
            {
                tree.AddChild(define, other);
            }
        }

        /// <summary>Makes the definition's component type.</summary>
        public static void CreateComponentTypeCommand(this IRevitModelManager manager, ComponentDefine define, Action<ComponentDefine> create)
        {
            create(define);
        }

        /// <summary>The component type of the definition (that of the model's definition of its name); the action is told it.</summary>
        public static ComponentType GetComponentTypeCreation(this IRevitModelManager manager, ComponentDefine define, bool isNew, Action<ComponentType> action)
        {
            // A different definition with the same name decides the type. For example, if another
            // "房间" definition has type FangJian, FangJian is returned whatever this one holds. The
            // passed definition is changed only when isNew is true.
            ComponentDefine own = manager.ComponentDefines.FirstOrDefault(d => d.Name == define.Name && d.Id != define.Id);
            ComponentType type = own == null ? define.TypeId : own.TypeId;
            if (isNew)
            {
                define.TypeId = type;
            }
            action(type);
            return type;
        }

        private static Guid CurrentLayer(IRevitModelManager manager, IRevitModel model)
        {
            var view = manager.Document == null ? null : manager.Document.ActiveView;
            // The view's level is compared with the layer's RvtId as its integer value written as
            // a string.
            string levelId = view == null || view.LevelId == null ? null : view.LevelId.IntegerValue.ToString();
            Layer layer = model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == levelId);
            return layer == null ? Guid.Empty : layer.Id;
        }
    }
}

namespace BriraLin.RAC.Core.Utils.TreeOperation
{
    /// <summary>A tree of items: a root and the children under each item.</summary>
    public class TreeBuilder<T>
    {
        /// <summary>
        /// Every item added, leaves included, gets an entry, so GetChildren can tell a leaf from an
        /// unknown item only by whether the list is stored.
        /// </summary>
        private readonly Dictionary<T, List<T>> children = new Dictionary<T, List<T>>();

        public T Root { get; private set; }

        public void AddRoot(T root)
        {
            Root = root;
            // A second AddRoot replaces the root's child list with an empty one.
            children[root] = new List<T>();
        }

        public void AddChild(T parent, T child)
        {
            List<T> list;
            if (!children.TryGetValue(parent, out list))
            {
                // A parent never added gets an entry here. Adding the same child twice lists it
                // twice.
                children[parent] = list = new List<T>();
            }
            list.Add(child);
            if (!children.ContainsKey(child))
            {
                children[child] = new List<T>();
            }
        }

        public IList<T> GetChildren(T parent)
        {
            List<T> list;
            // An unknown parent gets a fresh empty list that is not stored.
            return children.TryGetValue(parent, out list) ? list : new List<T>();
        }
    }
}

namespace BriraLin.RAC.Modeling.ModelEngine.Base.Data
{
    /// <summary>The host window and the document the modelling engine works against.</summary>
    public static class Service
    {
        /// <summary>
        /// Static and settable, so every user of the engine sees the last values set.
        /// </summary>
        public static IntPtr RevitHandle { get; set; }

        public static BriraLin.RvtWrapper.Core.DB.IDocument Doc { get; set; }
    }
}
