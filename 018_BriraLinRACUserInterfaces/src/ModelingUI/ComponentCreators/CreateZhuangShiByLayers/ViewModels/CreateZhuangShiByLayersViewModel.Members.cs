using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Modeling.Core.ModelingComponent.Creators;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
    /// <summary>
    /// The other half of the decoration-by-storeys window's view model: its tree (the project's
    /// decoration defines, each with the rooms node it goes on) and storeys read from the project,
    /// and its questions to the user.
    /// </summary>
    public partial class CreateZhuangShiByLayersViewModel
    {
        /// <summary>
        /// The project's storeys to choose from, the rooms of its document, and the tree of its
        /// decoration defines.
        /// </summary>
        private void InitData()
        {
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            LayerSelectViewModel.Initialize(model == null ? new List<BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer>() : model.ProjLayerMgr.Layers.Where(l => !l.IsBase).ToList(), null);
            _allRooms = model == null || model.ModelDoc == null ? new List<IRoom>()
                : model.ModelDoc.GetAllElements().OfType<IRoom>().Where(r => r.Area > 0).ToList();
            CreateTreeMenu();
            var root = new TreeNodeViewModel { Name = Title, IsExpanded = true };
            BimGroupTree = new ObservableCollection<TreeNodeViewModel> { root };
            if (model != null)
            {
                foreach (ZhuangShiDefine define in ZhuangShiDefines)
                {
                    var node = new TreeNodeViewModel { Name = define.Name, Data = define, IsDefineState = true, IsCanChecked = true, ContextMenu = TreeViewContextMenu };
                    root.AddChild(node);
                    root.AddChild(new RoomNodeDataViewModel(_allRooms, node));
                }
            }
            RaisePropertyChanged(() => BimGroupTree);
        }

        /// <summary>
        /// Asks the user; the work runs when the user agrees (OK or Yes).
        /// </summary>
        private void Notification(string message, MessageBoxButton buttons, Action onAgreed)
        {
            var result = MessageBox.Show(message, Title, buttons);
            if (result == MessageBoxResult.OK || result == MessageBoxResult.Yes)
            {
                onAgreed();
            }
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
    using BriraLin.RAC.Core.StructProfession.ComponentCategories;
    using BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling.Models;

    /// <summary>
    /// What the exterior-wall decoration command reads of the window: its decoration types, and
    /// the storey its decorations' legend is named for.
    /// </summary>
    public partial class CreateZhuangShiByLayersViewModel
    {
        /// <summary>
        /// The wall decorations' types: the project's decoration defines.
        /// </summary>
        public DecorationTree Tree
        {
            get { return new DecorationTree(ProfessionType.Intelligent_WallDecoration, ZhuangShiDefines.Select(d => (object)new ZhuangShiType(d)).ToList()); }
        }

        /// <summary>
        /// The name of the first storey chosen (empty when none is).
        /// </summary>
        public string LayerName
        {
            get
            {
                var first = SelectedLayers.FirstOrDefault();
                return first == null ? string.Empty : first.Name;
            }
        }
    }
}
