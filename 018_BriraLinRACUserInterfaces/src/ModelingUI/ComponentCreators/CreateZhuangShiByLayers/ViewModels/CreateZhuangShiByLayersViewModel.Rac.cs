using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
    /// <summary>
    /// 外墙装饰 by storeys: the storeys to decorate (the project's layers), the wall-face
    /// definition the exterior walls get (one the project has, or a new name), and whether earlier
    /// exterior decoration of those walls is replaced.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CreateZhuangShiByLayersViewModel : NotificationObject
    {
        private string _title = "外墙装饰";
        private string _defineName = "外墙面";
        private bool _isCover = true;
        private IList<string> _zhuangShiDefines = new List<string>();

        public CreateZhuangShiByLayersViewModel()
        {
            ConfirmCommand = new DelegateCommand<Window>(w =>
            {
                if (SelectedLayers.Count == 0)
                {
                    MessageBox.Show("请选择要装饰的楼层", Title);
                    return;
                }
                if (string.IsNullOrWhiteSpace(DefineName))
                {
                    MessageBox.Show("请输入装饰的名称", Title);
                    return;
                }
                if (w != null) w.DialogResult = true;
            });
            CancelCommand = new DelegateCommand<Window>(w => { if (w != null) w.DialogResult = false; });
        }

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        [Import]
        public LayerSelectViewModel LayerSelectViewModel { get; set; }

        public string Title
        {
            get { return _title; }
            set { _title = value; RaisePropertyChanged(() => Title); }
        }

        /// <summary>The wall-face definitions the project has (by name).</summary>
        public IList<string> ZhuangShiDefines
        {
            get { return _zhuangShiDefines; }
            private set { _zhuangShiDefines = value; RaisePropertyChanged(() => ZhuangShiDefines); }
        }

        /// <summary>The definition the exterior walls' decoration is made under.</summary>
        public string DefineName
        {
            get { return _defineName; }
            set { _defineName = value; RaisePropertyChanged(() => DefineName); }
        }

        /// <summary>Earlier wall-face decoration of the walls is replaced.</summary>
        public bool IsCover
        {
            get { return _isCover; }
            set { _isCover = value; RaisePropertyChanged(() => IsCover); }
        }

        public IList<Layer> SelectedLayers
        {
            get { return LayerSelectViewModel == null || LayerSelectViewModel.LayerSelectControlItems == null ? new List<Layer>() : LayerSelectViewModel.SelectedItems.Select(i => i.Layer).ToList(); }
        }

        public DelegateCommand<Window> ConfirmCommand { get; private set; }

        public DelegateCommand<Window> CancelCommand { get; private set; }

        /// <summary>The project's storeys and wall-face definitions.</summary>
        public void Initialize()
        {
            IRevitModel model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            IList<Layer> layers = model == null ? new List<Layer>() : model.ProjLayerMgr.Layers.Where(l => !l.IsBase).ToList();
            LayerSelectViewModel.Initialize(layers, null);
            RaisePropertyChanged(() => LayerSelectViewModel);
            ZhuangShiDefines = model == null ? new List<string>()
                : model.ModelComponentManager.GetComponentDefines(ComponentType.QiangMian).Select(d => d.Name).Distinct().OrderBy(n => n).ToList();
        }
    }
}
