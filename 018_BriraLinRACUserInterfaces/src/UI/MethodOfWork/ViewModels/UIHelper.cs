/*
 * Keeps one shared, change-notifying snapshot of the current document for the method windows.
 * GetCurrentView and _GetModelData each look up the model manager in the MEF container when
 * called. Each writes what it finds into the static Data instance, which raises change
 * notification, and then returns that value. Either yields null when there is no container or no
 * manager, and the view also yields null when there is no document. The two picked-object getters
 * only read Data, so they return whatever other code last assigned to its properties.
 */
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels
{
    /// <summary>
    /// What the method windows read of the current document: its active view, its project model, and the bill
    /// (清单) object and tree object last picked in a method list.
    /// </summary>
    public static class UIHelper
    {
        public class UIData : NotificationObject
        {
            private IView currentView;
            private IRevitModel modelData;
            private object qdModelObject;
            private object treeModelObject;

            public IView CurrentView
            {
                get { return currentView; }
                set { currentView = value; RaisePropertyChanged(() => CurrentView); }
            }

            public IRevitModel ModelData
            {
                get { return modelData; }
                set { modelData = value; RaisePropertyChanged(() => ModelData); }
            }

            public object QdModelObject
            {
                get { return qdModelObject; }
                set { qdModelObject = value; RaisePropertyChanged(() => QdModelObject); }
            }

            public object TreeModelObject
            {
                get { return treeModelObject; }
                set { treeModelObject = value; RaisePropertyChanged(() => TreeModelObject); }
            }
        }

        /// <summary>
        /// There is one instance for every caller, so any binding to it sees each refresh made
        /// through the getters below.
        /// </summary>
        public static readonly UIData Data = new UIData();

        private static IRevitModelManager Models
        {
            // The lookup runs again on every access rather than being cached, so a container or
            // manager registered later is picked up.
            get { return MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>(); }
        }

        public static IView GetCurrentView()
        {
            var models = Models;
            // The value is stored even when it is null, so a failed lookup clears a view that was
            // stored earlier.
            Data.CurrentView = models == null || models.Document == null ? null : models.Document.ActiveView;
            return Data.CurrentView;
        }

        public static IRevitModel _GetModelData()
        {
            var models = Models;
            // As with the view, a missing manager stores null over any model held before.
            Data.ModelData = models == null ? null : models.ActiveRevitModel;
            return Data.ModelData;
        }

        public static object GetCurrentViewQDModelObject()
        {
            return Data.QdModelObject;
        }

        public static object GetCurrentViewTreeModelObject()
        {
            return Data.TreeModelObject;
        }
    }
}
