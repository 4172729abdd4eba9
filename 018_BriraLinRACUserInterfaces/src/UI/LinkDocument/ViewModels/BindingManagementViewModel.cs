using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument.ViewModels
{
    /// <summary>
    /// 本地关联模型绑定的ViewModel: the link instances of the project's document, each ticked when it
    /// is bound to the project (takes part in it); confirming binds the ticked ones.
    /// </summary>
    [Export(typeof(BindingManagementViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BindingManagementViewModel : ViewModelBase
    {
        private readonly IRevitModelManager revitModelManager;
        private bool? dialogResult;

        [ImportingConstructor]
        public BindingManagementViewModel(IRevitModelManager revitModelManager)
        {
            this.revitModelManager = revitModelManager;
            RevitLinkDocumentViewModel = new List<LinkDocItemViewModel>();
            ConfirmBindingCommand = new DelegateCommand(ConfirmBinding);

            var model = revitModelManager.ActiveRevitModel;
            if (model == null || model.ModelDoc == null)
            {
                return;
            }
            var bound = model.AddLinkInstanceIds ?? new List<string>();
            foreach (var linkInstance in model.ModelDoc.GetAllElements().OfType<IRevitLinkInstance>())
            {
                var item = new LinkDocItemViewModel(linkInstance, model.ModelDoc.GetElement(linkInstance.GetTypeId()) as IRevitLinkType);
                item.IsNeedCalculate = bound.Contains(linkInstance.UniqueId);
                RevitLinkDocumentViewModel.Add(item);
            }
        }

        /// <summary>
        /// The rows: one per link instance of the project's document.
        /// </summary>
        public IList<LinkDocItemViewModel> RevitLinkDocumentViewModel { get; private set; }

        public DelegateCommand ConfirmBindingCommand { get; private set; }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        /// <summary>
        /// The ticked links become the project's bound links (their instance ids, each with its link
        /// model); the others are unbound.
        /// </summary>
        private void ConfirmBinding()
        {
            var model = revitModelManager.ActiveRevitModel;
            if (model != null)
            {
                var ids = RevitLinkDocumentViewModel.Where(l => l.IsNeedCalculate).Select(l => l.RevitLinkInstance.UniqueId).ToList();
                foreach (var unbound in (model.AddLinkInstanceIds ?? new List<string>()).Except(ids).ToList())
                {
                    model.DeleteLinkRevitModel(unbound);
                }
                foreach (var id in ids)
                {
                    model.CreateOrGetLinkRevitModel(id);
                }
                model.AddLinkInstanceIds = ids;
            }
            DialogResult = true;
        }
    }
}
