/*
 * Drives the method view exported as "De", whose IsQd is false. Initialize takes the method tree,
 * subscribes to its top-level entries, takes both managers from the first entry, selects the first
 * checked child and creates a QdFeaturesControlViewModel for the whole tree. When a selection
 * changes, RelationMethodData passes it on to that child view model through a private event. When
 * a top-level entry changes, OnCheckedChanged recomputes parent check states and hands a fresh set
 * of deep descendants to the same child view model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
 using Microsoft.Practices.Prism.ViewModel;
 using System.Collections.Generic;
 using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("De", typeof(IMethod))]
    //定额
    public class DeMethodViewModel : NotificationObject, IMethod
    {
        /// <summary>
        /// Top-level entries of the tree; they are the same list instance that was passed to
        /// Initialize and that GetMethods returns.
        /// </summary>
        private IList<MethodDataBase> _methodDatas;
        private IMethodManager _methodManager;
        private IRevitModelManager _revitModelManager;
        private ObservableCollection<MethodDataBase> _relationMethodDatas;
        private MethodDataBase _relationMethodData;
        private QdFeaturesControlViewModel _qdFeaturesControlViewModel;
        
        public IMethodManager MethodManager
        {
            get { return _methodManager; }
        }

        public bool IsQd { get { return false; } }

        /// <summary>
        /// The component the methods are of, as its caller names it.
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// The method shown, as the caller hands it for saving; null before one is.
        /// </summary>
        public BriraLin.RAC.Core.DB.MethodOfWork.MethodInfo Method { get; set; }

        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
        }

        public ObservableCollection<MethodDataBase> RelationMethodDatas
        {
            get { return _relationMethodDatas; }
            set
            {

                _relationMethodDatas = value;
                RaisePropertyChanged("RelationMethodDatas");
            }
        }

        public MethodDataBase RelationMethodData
        {
            get { return _relationMethodData; }
            set
            {

                _relationMethodData = value;
                RaisePropertyChanged("RelationMethodData");
                // The only handler here is OnSelectedItemChanged, attached in Initialize; before
                // that, setting a selection only raises the notification.
                if (SelectedItemChanged != null)
                {
                    SelectedItemChanged(value);
                }
            }
        }

        public QdFeaturesControlViewModel QdFeaturesControlViewModel
        {
            get { return _qdFeaturesControlViewModel; }
            set
            {
                _qdFeaturesControlViewModel = value;
                RaisePropertyChanged("QdFeaturesControlViewModel");
            }
        }

        private event Action<MethodDataBase> SelectedItemChanged;

        /// <summary>
        /// Forwards the selection to the features view model; if that view model is still null, the
        /// selection is not forwarded.
        /// </summary>
        private void OnSelectedItemChanged(MethodDataBase md)
        {

            if (this.QdFeaturesControlViewModel != null)
            {
                this.QdFeaturesControlViewModel.SelectedMethodData = md;
            }
        }

        /// <summary>
        /// Walks upward from md: each parent becomes checked only when every one of its children is
        /// checked, then the same rule is applied to that parent. For example, a parent whose
        /// children are checked, unchecked and checked is set to unchecked.
        /// </summary>
        private void OnCheckedChanged(MethodDataBase md)
        {

            if (md.ParentMethodData != null)
            {
                md.ParentMethodData.IsChecked = md.ParentMethodData.MethodDataSource.All(m => m.IsChecked);
                OnCheckedChanged(md.ParentMethodData);
            }
            // Three SelectMany steps give the entries three levels below the roots. For example, 2
            // roots with 2 children each, 2 grandchildren each and 3 below those give 24 entries.
            // The LINQ query is deferred, so it is evaluated again each time it is enumerated.
            QdFeaturesControlViewModel.PayAttentionMethodDataChildrens = _methodDatas.SelectMany(m => m.MethodDataSource).SelectMany(m => m.MethodDataSource).SelectMany(m => m.MethodDataSource);
            QdFeaturesControlViewModel.DownLoadAttentionMethodDataChildrens = null;
        }
        /// <summary>
        /// Preconditions: methodDatas must be non-empty because of the [0] index, and at least one
        /// child of a root must be checked, or First throws InvalidOperationException.
        /// </summary>
        public void Initialize(IList<MethodDataBase> methodDatas)
        {
            _methodDatas = methodDatas;
            // ToList only supplies ForEach. Handlers are attached to root entries alone and fire
            // on any property change, not just IsChecked.
            _methodDatas.ToList().ForEach(m => m.PropertyChanged += (sender, e) => OnCheckedChanged((MethodDataBase)sender));
            SelectedItemChanged = OnSelectedItemChanged;

            // Both managers come from the first entry only; the other entries' managers are not
            // read.
            _revitModelManager = methodDatas[0].RevitModelManager;
            _methodManager = methodDatas[0].MethodManager;

            // For example, for roots with children [a unchecked, b checked] and [c checked], b is
            // selected. At this point QdFeaturesControlViewModel is still null, so the handler
            // does not forward it.
            RelationMethodData = _methodDatas.SelectMany(m => m.MethodDataSource).Where(m => m.IsChecked).First();

            QdFeaturesControlViewModel = new QdFeaturesControlViewModel();
            QdFeaturesControlViewModel.Initalize(_methodDatas);

            
        }

        public IList<MethodDataBase> GetMethods()
        {
            return _methodDatas;
        }
    }
}
