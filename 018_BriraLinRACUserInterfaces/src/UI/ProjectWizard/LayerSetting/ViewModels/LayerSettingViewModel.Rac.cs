using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Services;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public class LayerSettingViewModel : NotificationObject
    {
        [Import]
        public IUnitUtils UnitUtils { get; set; }
        [Import]
        public IFeetUtils FeetUtils { get; set; }
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// The current project's storeys.
        /// </summary>
        private IProjLayerManager LayerMgr
        {
            get { return RevitModelManager.CurrentModel.ProjLayerMgr; }
        }

        public ICommand GetLayerAreaCommand { get; private set; }

        /// <summary>
        /// The storey rows, highest first.
        /// </summary>
        public ListCollectionView View { get; set; }
        public ListCollectionView StringView { get; set; }
        public ListCollectionView FlexGridView { get; set; }

        public bool IsSplitLevel { get; set; }

        /// <summary>
        /// The kind of the calculation the wizard sets up.
        /// </summary>
        public BriraLin.RAC.Core.Enums.GlobalSpeType SpeType { get; set; }

        /// <summary>
        /// Whether the page's buttons are enabled.
        /// </summary>
        public bool ButtonIsEnable { get; set; }

        /// <summary>
        /// The rows View shows, one per storey of the project.
        /// </summary>
        private IList<LayerItemViewModel> layerItems = new List<LayerItemViewModel>();

        public void InitData()
        {
            InitData_Structure();
            View = new ListCollectionView((System.Collections.IList)layerItems);
            // The sort relies on the rows' bottom elevations, highest first.
            View.SortDescriptions.Add(new SortDescription("LevelBottom", ListSortDirection.Descending));
            RaisePropertyChanged(() => View);
        }

        /// <summary>
        /// One row per storey of the current project; the lowest base storey's bottom is the base
        /// no row may go below.
        /// </summary>
        public void InitData_Structure()
        {
            var layers = LayerMgr.Layers.ToArray();
            var list = layers.Select(layer => new LayerItemViewModel(LayerMgr, layer)).ToList();
            list.ForEach(item => item.PropertyChanged += OnItemChanged);
            layerItems = list;
            var bases = layers.Where(l => l.IsBase).ToArray();
            ProjectInfo.GetInstance().DingCengJuLi = bases.Any() ? bases.Min(l => l.Level) : -ProjectInfo.GetInstance().MaxAllowHeight;
        }

        /// <summary>
        /// The storey rows.
        /// </summary>
        public IList<LayerItemViewModel> LayerItems
        {
            get { return layerItems; }
        }

        private void OnItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any edit of a row can change IsChanged.
            RaisePropertyChanged(() => IsChanged);
        }

        /// <summary>
        /// The storeys the rows edit, in the rows' order.
        /// </summary>
        public IList<Layer> GetViewModelLayers()
        {
            return layerItems.Select(e => e.Layer).ToList();
        }

        /// <summary>
        /// Writes the rows into their storeys and makes them the project's storeys; nothing is
        /// written when no row changed.
        /// </summary>
        public bool UpdateToProject()
        {
            if (!IsChanged) return false;
            layerItems.ToList().ForEach(item => item.BindToProj(LayerMgr, UnitUtils));
            LayerMgr.ModifyAllLayers(GetViewModelLayers());
            return true;
        }

        public bool IsChanged { get { return layerItems.Any(e => e.IsChangedWithAllChild); } }

        public LayerSettingViewModel()
        {
            // The command only runs with a non-null argument; its body does nothing.
            GetLayerAreaCommand = new DelegateCommand<string>(a =>
            {
            }, a => a != null);
        }
    }
}
