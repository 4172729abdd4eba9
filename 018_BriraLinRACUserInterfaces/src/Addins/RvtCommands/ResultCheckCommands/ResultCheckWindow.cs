using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.Modeling.Core
{
    /// <summary>
    /// A node of the result check: the component defines it stands for.
    /// </summary>
    public class BaseNode
    {
        public BaseNode(IList<ComponentDefine> relatedComponents)
        {
            RelatedComponents = relatedComponents;
        }

        public IList<ComponentDefine> RelatedComponents { get; private set; }
    }

    /// <summary>
    /// The result check the result-check commands (component list, component properties) start
    /// from: its current node is the components of the elements selected in the application's
    /// active document.
    /// </summary>
    public class ResultCheckWindow
    {
        private readonly UIApplication application;

        private ResultCheckWindow(UIApplication application)
        {
            this.application = application;
        }

        public static ResultCheckWindow GetInstance(UIApplication application)
        {
            return new ResultCheckWindow(application);
        }

        /// <summary>
        /// A node of the defines of the selected elements' components (in selection order, each
        /// once); null when no selected element is a component of the current model.
        /// </summary>
        public object CurNoteTreeNode
        {
            get
            {
                var uiDocument = application.ActiveUIDocument;
                var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().CurrentModel;
                if (uiDocument == null || model == null) return null;
                var defines = uiDocument.Selection.GetElementIds()
                    .Select(id => uiDocument.Document.GetElement(id))
                    .Where(element => element != null)
                    .SelectMany(element => model.ModelComponentManager.GetModelInstances(element.UniqueId))
                    .Select(instance => instance.ComponentDef)
                    .Where(define => define != null)
                    .Distinct()
                    .ToList();
                return defines.Count == 0 ? null : new BaseNode(defines.Cast<ComponentDefine>().ToList());
            }
        }
    }
}
