using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services
{
    /// <summary>
    /// The method data of the current project the method screens read and write: the bill methods (清单做法) of each
    /// component type (named by its component class) as listed for selection, in their order; the lists confirmed
    /// are kept as the project's own bill method templates of those types; a method is run by making it the own
    /// method of the project's components of its type.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DataProvider
    {
        private readonly IRevitModelManager revitModelManager;
        private readonly ICalDbDataManager calDbDataManager;
        private readonly IComponentGroupManager componentGroupManager;
        private readonly IMethodViewMgr methodViewMgr;
        private readonly MethodContainer methodContainer = new MethodContainer();
        private Dictionary<string, List<IMethodTemplateView>> templateMappings = new Dictionary<string, List<IMethodTemplateView>>();
        private readonly Dictionary<string, List<IMethodTemplateView>> instanceMappings = new Dictionary<string, List<IMethodTemplateView>>();

        [ImportingConstructor]
        public DataProvider(IRevitModelManager revitModelManager, ICalDbDataManager calDbDataManager,
            IComponentGroupManager componentGroupManager, IMethodViewMgr methodViewMgr)
        {
            this.revitModelManager = revitModelManager;
            this.calDbDataManager = calDbDataManager;
            this.componentGroupManager = componentGroupManager;
            this.methodViewMgr = methodViewMgr;
        }

        /// <summary>
        /// The bill methods of the current project and the templates they are made of.
        /// </summary>
        private QdInstanceMethodFactory Methods
        {
            get { return new QdInstanceMethodFactory(revitModelManager, calDbDataManager); }
        }

        /// <summary>
        /// The method lists last confirmed, by component type.
        /// </summary>
        public MethodContainer MethodContainer
        {
            get { return methodContainer; }
        }

        public IEnumerable<ComponentTypeMethodMapping> ComponentTypeMethodMappings
        {
            get { return methodContainer.Mappings; }
        }

        public IList<ComponentTypeMethodMapping> GetComponentTypeMethodMappings()
        {
            return methodContainer.Mappings;
        }

        /// <summary>
        /// The names of the enabled component classes, in their order.
        /// </summary>
        public string[] GetAllComponentTypeNames()
        {
            return componentGroupManager.ComponentClassesByTypes.Values
                .Where(c => c.Enable)
                .OrderBy(c => c.OrderIndex)
                .Select(c => c.Name)
                .ToArray();
        }

        /// <summary>
        /// The component type of a component class's name, or null.
        /// </summary>
        public object GetComponentTypeByName(string componentName)
        {
            var componentClass = componentGroupManager.GetComponent(componentName);
            return componentClass == null ? (object)null : componentClass.TypeId;
        }

        /// <summary>
        /// Reads the method library again: the bill method templates of each component type where the method
        /// screens keep them (the project's own once it has some, else the rule database's).
        /// </summary>
        public void ReLoadMethodTemplates()
        {
            methodViewMgr.MethodTemplateManager = Methods.TemplateManager;
            templateMappings = methodViewMgr.Analysis();
        }

        public Dictionary<string, List<T>> GetTemplateMappings<T>()
        {
            return templateMappings.ToDictionary(p => p.Key, p => p.Value.Cast<T>().ToList());
        }

        public Dictionary<string, List<T>> GetInstanceMappings<T>()
        {
            return instanceMappings.ToDictionary(p => p.Key, p => p.Value.Cast<T>().ToList());
        }

        /// <summary>
        /// Makes the methods the list of a component type, the first on top.
        /// </summary>
        public void AddInstanceMapping(string componentName, List<IMethodTemplateView> methods)
        {
            instanceMappings[componentName] = new List<IMethodTemplateView>(methods);
            MoveMethodInstanceTop(null);
        }

        /// <summary>
        /// The list of a component type, top first (empty for a type without one).
        /// </summary>
        public List<IMethodTemplateView> GetAllMethodInstances(string componentName)
        {
            List<IMethodTemplateView> methods;
            return instanceMappings.TryGetValue(componentName ?? string.Empty, out methods)
                ? new List<IMethodTemplateView>(methods)
                : new List<IMethodTemplateView>();
        }

        /// <summary>
        /// Moves the method to the top of its list (none: only renumbers); every list's methods are then ordered
        /// from its top (the largest order) down.
        /// </summary>
        public void MoveMethodInstanceTop(IMethodTemplateView method)
        {
            foreach (var methods in instanceMappings.Values)
            {
                if (method != null && methods.Remove(method))
                {
                    methods.Insert(0, method);
                }
                for (var i = 0; i < methods.Count; i++)
                {
                    methods[i].Preview.MethodOrder = methods.Count - i;
                }
            }
        }

        public void RemoveMethodInstance(IMethodTemplateView method)
        {
            foreach (var methods in instanceMappings.Values)
            {
                methods.Remove(method);
            }
        }

        /// <summary>
        /// The values the method keeps besides its items, as its template holds them.
        /// </summary>
        public StorageDataValue GetMethodParameterValuesFromMethod(IMethodTemplateView method)
        {
            var template = method.InnerTemplate;
            return new StorageDataValue
            {
                Description = template == null ? null : template.Description,
                JudgeCondition = template == null ? null : template.JudgeCondition
            };
        }

        /// <summary>
        /// A method can be run when its template has items and names a component type.
        /// </summary>
        public bool IsMethodInstanceCalculatable(IMethodTemplateView method)
        {
            var template = method.InnerTemplate;
            return template != null && template.Ids != null && template.Ids.Count > 0
                   && GetComponentTypeByName(template.ComponentName) != null;
        }

        /// <summary>
        /// Runs the method: it becomes the own bill method of each of the project's components of its type.
        /// </summary>
        public void InvokeMethodInstance(IMethodTemplateView method)
        {
            var template = method.InnerTemplate;
            var componentType = (ComponentType)GetComponentTypeByName(template.ComponentName);
            var methods = Methods;
            foreach (var instance in methods.Model.ModelComponentManager.GetComponentInstances(componentType))
            {
                methods.AssignMethod(template, instance);
            }
        }

        /// <summary>
        /// Keeps the confirmed lists as the project's own bill method templates: for each component type listed,
        /// its templates become the listed methods (copied with their bill items, quota items and features), in
        /// the list's order.
        /// </summary>
        public void SaveMethodInstances()
        {
            var source = Methods.TemplateManager;
            var own = revitModelManager.CurrentModel.MethodTemplateManager;
            foreach (var mapping in methodContainer.Mappings)
            {
                var componentType = GetComponentTypeByName(mapping.ComponentName);
                if (componentType == null)
                {
                    continue;
                }
                var copies = mapping.Methods.Select(m => m.Template).OfType<QdMethodTemplate>()
                    .Select((template, index) => Copy(source, template, index + 1)).ToList();
                foreach (var old in own.GetQdMethodTemplate((ComponentType)componentType).ToList())
                {
                    own.RemoveQdMethodTemplate(old);
                }
                foreach (var copy in copies)
                {
                    copy.Add(own);
                }
            }
        }

        private static QdTemplateCopy Copy(IMethodTemplateManager source, QdMethodTemplate template, int sorting)
        {
            var copy = new QdTemplateCopy { Template = new QdMethodTemplate(template) { Sorting = sorting } };
            foreach (var id in template.Ids ?? new List<int>())
            {
                var qdItem = source.GetQdMethodQdItem(id);
                if (qdItem != null)
                {
                    copy.Items.Add(new QdTemplateCopy.Item
                    {
                        QdItem = new QdMethodQdItem(qdItem) { MethodItemId = 0 },
                        DeItems = source.GetQdMethodDeItem(id).Select(d => new QdMethodDeItem(d) { Id = 0 }).ToList(),
                        Features = source.GetQdMethodFeature(id).Select(f => new QdMethodFeature(f) { Id = 0 }).ToList()
                    });
                }
            }
            return copy;
        }

        /// <summary>
        /// A bill method template with its items, read from one template store and added to another under ids
        /// of that store.
        /// </summary>
        private class QdTemplateCopy
        {
            public QdTemplateCopy()
            {
                Items = new List<Item>();
            }

            public QdMethodTemplate Template { get; set; }

            public List<Item> Items { get; private set; }

            public void Add(IMethodTemplateManager target)
            {
                var ids = new List<int>();
                foreach (var item in Items)
                {
                    target.AddQdMethodQdItem(item.QdItem);
                    ids.Add(item.QdItem.MethodItemId);
                    foreach (var deItem in item.DeItems)
                    {
                        deItem.MethodItemId = item.QdItem.MethodItemId;
                        target.AddQdMethodDeItem(deItem);
                    }
                    foreach (var feature in item.Features)
                    {
                        feature.MethodItemId = item.QdItem.MethodItemId;
                        target.AddQdMethodFeature(feature);
                    }
                }
                Template.Ids = ids;
                target.AddQdMethodTemplate(Template);
            }

            public class Item
            {
                public QdMethodQdItem QdItem { get; set; }

                public List<QdMethodDeItem> DeItems { get; set; }

                public List<QdMethodFeature> Features { get; set; }
            }
        }
    }
}
