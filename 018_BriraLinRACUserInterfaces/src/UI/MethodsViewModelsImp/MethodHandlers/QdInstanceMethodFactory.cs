/*
 * Gives the shared method factory its bill side. It works against the current model's bill method
 * manager. The project's own template store is used once it holds any bill method template. A bill
 * template is turned into an instance's own method. Each template id becomes a bill item carrying
 * its quota items and its features. Bill and quota items take fresh ids from the model's bill
 * manager, while features keep their template ids.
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
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// The bill methods (清单做法) of the current project's component instances: the project model's bill method
    /// manager; a bill method template (its bill items with their quota items and features) made into an
    /// instance's method.
    /// </summary>
    public partial class QdInstanceMethodFactory : InstanceMethodFactory
    {
        public QdInstanceMethodFactory(IRevitModelManager revitModelManager, ICalDbDataManager calDbDataManager)
            : base(revitModelManager, calDbDataManager)
        {
        }

        /// <summary>
        /// Over the add-in's project models and rule databases.
        /// </summary>
        public static QdInstanceMethodFactory Instance
        {
            // Each read builds a new factory over the shared singletons, so it always works
            // against whichever model is current at that moment.
            get { return new QdInstanceMethodFactory(Singleton<IRevitModelManager>.Instance, Singleton<ICalDbDataManager>.Instance); }
        }

        public override IMethodManager Methods
        {
            get { return Model.QdMethodManager; }
        }

        /// <summary>
        /// The base TemplateManager uses this to choose the project's own store over the rule
        /// database's: one bill template there is enough.
        /// </summary>
        protected override bool HasTemplates(IMethodTemplateManager templates)
        {
            return templates.GetAllQdMethodTemplates().Any();
        }

        public override IList<MethodTemplateBase> GetTemplates(ComponentType componentType, bool isParam)
        {
            // Keeps only the parameter or graph templates of the type; the base GetTemplate merges
            // both lists when it looks up a template by name.
            return TemplateManager.GetQdMethodTemplate(componentType).Where(t => t.IsParam == isParam).Cast<MethodTemplateBase>().ToList();
        }

        public override MethodInstance CreateMethodInstance(MethodTemplateBase template, ModelInstance instance)
        {
            var templates = TemplateManager;
            var method = NewMethod(instance);
            // A template with null ids gives a method with no items.
            foreach (var id in template.Ids ?? new List<int>())
            {
                var qdItem = templates.GetQdMethodQdItem(id);
                // Ids the store cannot resolve are skipped, so the method can hold fewer bill
                // items than the template has ids.
                if (qdItem == null)
                {
                    continue;
                }
                var item = NewItem<MethodItemQd>(qdItem.NumberText, qdItem.Name, qdItem.Unit, qdItem.Expression, qdItem.IsCs);
                // Quota items are found by the bill item's template id. Each one is made through
                // NewItem, so a bill item with two quota items makes three calls for the manager's
                // next item id.
                foreach (var deItem in templates.GetQdMethodDeItem(id))
                {
                    var de = NewItem<MethodItemDe>(deItem.NumberText, deItem.Name, deItem.Unit, deItem.Expression, deItem.IsCs);
                    de.CodeConversions = deItem.CodeConversions;
                    de.AssignedConversion = deItem.AssignedConversion;
                    de.IsFromFriend = deItem.IsFromFriend;
                    item.DeItems.Add(de);
                }
                foreach (var feature in templates.GetQdMethodFeature(id))
                {
                    // Features are keyed by their template feature id, so a repeated id keeps only
                    // the last feature read. Unlike the items, features keep their template ids.
                    item.Features[feature.Id] = new MethodItemFeature
                    {
                        Id = feature.Id,
                        Feature = feature.Feature,
                        Variable = feature.Variable,
                        MergeCondition = feature.MergeCondition,
                        FeatureId = feature.FeatureId,
                        IsOut = feature.IsOut
                    };
                }
                method.AddMethodItem(item);
            }
            return method;
        }
    }
}
