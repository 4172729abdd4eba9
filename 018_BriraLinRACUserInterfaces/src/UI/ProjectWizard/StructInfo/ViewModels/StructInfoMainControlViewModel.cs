using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views.Constants;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// the main viewmodel of StructInfoMainControl
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class StructInfoMainControlViewModel : NotificationObject
    {
        /// <summary>
        /// Set by MEF through the imports below, so every member that reads these fields is usable
        /// only after composition.
        /// </summary>
        IRevitModelManager revitModelMgr;
        StructInfoControlViewModel structInfoControlViewModel;
        MaterialMappingViewModel materialMappingViewModel;

        /// <summary>
        /// Starts false, so the structure settings control is the visible one until this is set.
        /// </summary>
        bool useMaterialMapping = false;

        /// <summary>
        /// constructor
        /// </summary>
        public StructInfoMainControlViewModel()
        {            
        }

        /// <summary>
        /// the property identify RevitModelMgr
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelMgr
        {
            get { return revitModelMgr; }
            set
            {
                revitModelMgr = value;
            }
        }

        /// <summary>
        /// vm for struct info control
        /// </summary>
        [Import]
        public StructInfoControlViewModel StructInfoControlViewModel
        {
            get { return structInfoControlViewModel; }
            set
            {
                structInfoControlViewModel = value;
            }
        }

        /// <summary>
        /// vm for material mapping control
        /// </summary>
        [Import]
        public MaterialMappingViewModel MaterialMappingViewModel
        {
            get { return materialMappingViewModel; }
            set
            {
                materialMappingViewModel = value;
            }
        }

        /// <summary>
        /// whether use material mapping feature
        /// </summary>
        public bool UseMaterialMapping
        {
            get
            {
                return this.useMaterialMapping;
            }

            set
            {
                // Both visibility properties derive from this flag, so their change notifications
                // must be raised here as well or the bound controls keep their old visibility.
                this.useMaterialMapping = value;
                this.RaisePropertyChanged(() => this.UseMaterialMapping);
                this.RaisePropertyChanged(() => this.StructInfoControlVisibility);
                this.RaisePropertyChanged(() => this.MaterialMappingControlVisibility);
            }
        }

        /// <summary>
        /// a dependency to the UseMaterialMapping property
        /// </summary>
        public Visibility StructInfoControlVisibility
        {
            get
            {
                // Exactly one of the two controls is visible at a time; this is the inverse of
                // MaterialMappingControlVisibility.
                return this.UseMaterialMapping ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// a dependency to the UseMaterialMapping property
        /// </summary>
        public Visibility MaterialMappingControlVisibility
        {
            get
            {
                return this.UseMaterialMapping ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // Requires RevitModelMgr to be imported and a project to be loaded; a null at any step
            // of this chain throws.
            var  mapSettings = RevitModelMgr.CurrentModel.MapSettingDict;

            // Adds the material mapping setting with the value true only when no entry exists
            // yet, so a value already stored is kept and repeated calls add no duplicate.
            if (!mapSettings.ContainsKey(StructInfoConstants.userMaterialMapping))
            {
                mapSettings.Add(StructInfoConstants.userMaterialMapping, true);
            }

            // The tables are read from the project's structure settings.
            StructInfoControlViewModel.InitData();

            // The flag is read from the stored setting, which raises its notifications and those
            // of both visibilities.
            this.UseMaterialMapping = mapSettings[StructInfoConstants.userMaterialMapping];
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public void SaveData()
        {
            // Saves the structure settings first and the material mapping second, whichever
            // control is visible, then the choice between them into the stored setting InitData reads.
            this.StructInfoControlViewModel.UpdateToProject();

            MaterialMappingViewModel.SaveData();
            RevitModelMgr.CurrentModel.MapSettingDict[StructInfoConstants.userMaterialMapping] = this.UseMaterialMapping;
        }
    }
}
