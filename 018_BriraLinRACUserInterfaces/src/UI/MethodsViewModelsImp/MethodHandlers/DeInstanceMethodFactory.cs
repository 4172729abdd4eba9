/*
 * Gives the shared method factory its quota side. The manager it reads and writes is the current
 * model's quota method manager. The project's own template store counts as usable once it holds
 * any quota method template. A template becomes an instance's method with one quota item per
 * template id. The base class chooses the template store, makes the empty method with its id, and
 * handles assignment and removal.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// The quota methods (定额做法) of the current project's component instances: the project model's quota method
    /// manager; a quota method template (its quota items) made into an instance's method.
    /// </summary>
    public class DeInstanceMethodFactory : InstanceMethodFactory
    {
        public DeInstanceMethodFactory(IRevitModelManager revitModelManager, ICalDbDataManager calDbDataManager)
            : base(revitModelManager, calDbDataManager)
        {
        }

        /// <summary>
        /// Over the add-in's project models and rule databases.
        /// </summary>
        public static DeInstanceMethodFactory Instance
        {
            // Each read builds a new factory over the shared singletons, so the current model is
            // looked up again on every use.
            get { return new DeInstanceMethodFactory(Singleton<IRevitModelManager>.Instance, Singleton<ICalDbDataManager>.Instance); }
        }

        public override IMethodManager Methods
        {
            get { return Model.DeMethodManager; }
        }

        /// <summary>
        /// The base TemplateManager uses this to choose the project's own store: a single quota
        /// template there is enough.
        /// </summary>
        protected override bool HasTemplates(IMethodTemplateManager templates)
        {
            return templates.GetAllDeMethodTemplates().Any();
        }

        public override IList<MethodTemplateBase> GetTemplates(ComponentType componentType, bool isParam)
        {
            return TemplateManager.GetDeMethodTemplate(componentType).Where(t => t.IsParam == isParam).Cast<MethodTemplateBase>().ToList();
        }

        public override MethodInstance CreateMethodInstance(MethodTemplateBase template, ModelInstance instance)
        {
            var templates = TemplateManager;
            var method = NewMethod(instance);
            // A template with null ids gives a method with no items.
            foreach (var id in template.Ids ?? new List<int>())
            {
                var deItem = templates.GetDeMethodDeItem(id);
                // Ids the store no longer resolves are skipped: a template with three ids, one of
                // them gone, gives a two-item method.
                if (deItem == null)
                {
                    continue;
                }
                // NewItem takes item and shown ids from the model's quota manager, so the created
                // item does not keep the template item's ids. The conversions and the friend flag
                // are set afterwards because NewItem takes no parameters for them.
                var item = NewItem<MethodItemDe>(deItem.NumberText, deItem.Name, deItem.Unit, deItem.Expression, deItem.IsCs);
                item.CodeConversions = deItem.CodeConversions;
                item.AssignedConversion = deItem.AssignedConversion;
                item.IsFromFriend = deItem.IsFromFriend;
                method.AddMethodItem(item);
            }
            return method;
        }
    }
}
