/*
 * View model for a dialog in which the user ticks target layers. Initialize wraps each given layer
 * in a CheckableLayerNode. The select-all and clear-all commands set every node's flag. Confirm
 * sets DialogResult to true and cancel sets it to false, each with change notification, so a bound
 * window can react. Initialize must run before select-all or clear-all, because Layers stays null
 * until then.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectTargetLayersViewModel : NotificationObject
    {
        private ObservableCollection<CheckableLayerNode> _layers;

        public ObservableCollection<CheckableLayerNode> Layers
        {
            get { return _layers; }
            set
            {
                _layers = value;
                RaisePropertyChanged(() => Layers);
            }
        }

        /// <summary>
        /// Stays null until confirm or cancel runs, which means no choice has been made yet.
        /// </summary>
        private bool? _dialogResult;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        public ICommand SelectAllCommand { get; private set; }
        public ICommand ClearAllCommand { get; private set; }
        public ICommand ConfirmCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        public void Initialize(List<Layer> layers)
        {
            // Each call builds a new collection and raises a change notification, so any earlier
            // ticks are dropped and every node starts unselected.
            Layers = new ObservableCollection<CheckableLayerNode>(
                         from l in layers
                         select new CheckableLayerNode(l)
                     );
        }

        public SelectTargetLayersViewModel() 
        {
            SelectAllCommand = new DelegateCommand(SelectAll);
            ClearAllCommand = new DelegateCommand(ClearAll);
            ConfirmCommand = new DelegateCommand(OnConfirm);
            CancelCommand = new DelegateCommand(OnCancel);
        }


        #region Actions

        void SelectAll()
        {
            // Each assignment raises its own notification, so five layers give the view five
            // updates.
            for (var i = 0; i < this.Layers.Count; i++)
            {
                var layer = this.Layers[i];
                layer.IsSelected = true;
            }
        }

        void ClearAll()
        {
            for (var i = 0; i < this.Layers.Count; i++)
            {
                var layer = this.Layers[i];
                layer.IsSelected = false;
            }
        }

        void OnConfirm()
        {
            this.DialogResult = true;
        }

        void OnCancel()
        {
            this.DialogResult = false;
        }

        #endregion
    }
}
