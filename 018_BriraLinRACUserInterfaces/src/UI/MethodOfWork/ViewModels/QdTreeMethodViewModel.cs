/*
 * Drives the method view exported as "QdTree", which reports IsQd as true. Initialize receives the
 * method tree, listens to changes on its root entries, copies both managers from the first root,
 * selects the first checked child and builds a QdFeaturesControlViewModel over the tree.
 * Selections go from RelationMethodData to that child view model through a private event. Root
 * changes run OnCheckedChanged, which updates parent check states and resets the child view
 * model's attention lists.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
using Microsoft.Practices.Prism.ViewModel;
 using System.Collections.Generic;
 using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels
{
    [Export("QdTree", typeof(IMethod))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdTreeMethodViewModel : NotificationObject, IMethod
    {
        /// <summary>
        /// Roots of the method tree. They remain null until Initialize runs and are returned by
        /// GetMethods as the same instance.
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

        public bool IsQd { get { return true; } }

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
                // SelectedItemChanged gets its handler in Initialize, so earlier assignments
                // change only the field and the notification.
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
        /// The null check matters because Initialize sets the first selection before it creates the
        /// features view model.
        /// </summary>
        private void OnSelectedItemChanged(MethodDataBase md)
        {

            if (this.QdFeaturesControlViewModel != null)
            {
                this.QdFeaturesControlViewModel.SelectedMethodData = md;
            }
        }

        /// <summary>
        /// Recursion climbs through ParentMethodData until an entry has no parent. A parent becomes
        /// checked only when every child is checked: if two children are checked and one is
        /// unchecked, the parent is unchecked. It then looks at the grandparent in the same way.
        /// For a root entry the loop stops at once, and only the lists below are refreshed.
        /// </summary>
        private void OnCheckedChanged(MethodDataBase md)
        {

            if (md.ParentMethodData != null)
            {
                md.ParentMethodData.IsChecked = md.ParentMethodData.MethodDataSource.All(m => m.IsChecked);
                OnCheckedChanged(md.ParentMethodData);
            }

            // Every call replaces the attention set with the third-level descendants of all roots
            // and clears the download list. QdFeaturesControlViewModel must already exist, which
            // Initialize guarantees once it has finished.
            QdFeaturesControlViewModel.PayAttentionMethodDataChildrens = _methodDatas.SelectMany(m => m.MethodDataSource).SelectMany(m => m.MethodDataSource).SelectMany(m => m.MethodDataSource);
            QdFeaturesControlViewModel.DownLoadAttentionMethodDataChildrens = null;
        }
        /// <summary>
        /// methodDatas[0] needs at least one root, and First needs a checked entry among the roots'
        /// direct children; otherwise an exception is thrown.
        /// </summary>
        public void Initialize(IList<MethodDataBase> methodDatas)
        {
            _methodDatas = methodDatas;
            // Subscribes one lambda per root; nested entries are not subscribed here, so only
            // changes raised on root entries start OnCheckedChanged.
            _methodDatas.ToList().ForEach(m => m.PropertyChanged += (sender, e) => OnCheckedChanged((MethodDataBase)sender));
            SelectedItemChanged = OnSelectedItemChanged;

            _revitModelManager = methodDatas[0].RevitModelManager;
            _methodManager = methodDatas[0].MethodManager;

            // Searches only the roots' direct children, in list order. For example, with roots
            // holding [x unchecked, y checked] and [z checked], y becomes the selection.
            RelationMethodData = _methodDatas.SelectMany(m => m.MethodDataSource).Where(m => m.IsChecked).First();

            QdFeaturesControlViewModel = new QdFeaturesControlViewModel();
            // This is created after the selection is set, so the initial selection is not passed
            // to it through SelectedItemChanged.
            QdFeaturesControlViewModel.Initalize(_methodDatas);

            
        }

        public IList<MethodDataBase> GetMethods()
        {
            return _methodDatas;
        }
    }

   
}
