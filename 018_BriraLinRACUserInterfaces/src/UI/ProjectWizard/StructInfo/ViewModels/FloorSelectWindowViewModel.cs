using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// 楼层选择对话框VM: the current project's storeys, ticked; the ticked storeys' names are the
    /// result.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FloorSelectWindowViewModel : NotificationObject
    {
        IList<FloorData> floorDatas = new List<FloorData>();
        bool? dialogResult;

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// 楼层
        /// </summary>
        public IList<FloorData> FloorDatas
        {
            get { return floorDatas; }
            set { floorDatas = value; RaisePropertyChanged(() => FloorDatas); }
        }

        /// <summary>
        /// Null while the dialog is open, true after confirm, false after cancel.
        /// </summary>
        public bool? DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }

        public DelegateCommand SelectAllCommand { get; private set; }
        public DelegateCommand RemoveAllCommand { get; private set; }
        public DelegateCommand SureButtonCommand { get; private set; }
        public DelegateCommand CancelButtonCommand { get; private set; }

        /// <summary>
        /// The ticked storeys' names separated by ';'.
        /// </summary>
        public string SelectedNames
        {
            get { return string.Join(";", FloorDatas.Where(f => f.IsCheck).Select(f => f.Name)); }
        }

        public FloorSelectWindowViewModel()
        {
            SelectAllCommand = new DelegateCommand(() => { foreach (var f in FloorDatas) f.IsCheck = true; });
            RemoveAllCommand = new DelegateCommand(() => { foreach (var f in FloorDatas) f.IsCheck = false; });
            SureButtonCommand = new DelegateCommand(() => DialogResult = true);
            CancelButtonCommand = new DelegateCommand(() => DialogResult = false);
        }

        /// <summary>
        /// One row per storey of the current project, ticked when its name is in the text.
        /// </summary>
        public void Init(string selectedNames)
        {
            var selected = (selectedNames ?? string.Empty).Split(';');
            FloorDatas = RevitModelManager.CurrentModel.ProjLayerMgr.Layers
                .Select(l => new FloorData { Name = l.Name, IsCheck = selected.Contains(l.Name) }).ToList();
        }
    }
}
