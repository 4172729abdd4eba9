using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.Core.Module.StructInfo;
using BriraLin.RAC.Core.Service;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views.Constants;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices
{
    public static class StringConcerter
    {
        public static string DealConvertString(string input)
        {
            char special = '&';
            if (input.Contains("&"))
            {
                return input.Replace(special, special);
            }

            return input;
        }
    }

    /// <summary>
    /// NonShared means each import gets its own instance, so no state is shared between importers.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class JdffDataService
    {
        [Import]
        public IStructureSettingManager StructureSetManager { get; set; }

        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        [Import]
        public IRevitModelManager RmDataManage { get; set; }

        /// <summary>
        /// Returns the stored joint-method settings as view models. Every stored item must already
        /// be a JiaoDaoFangFaViewModel, or Cast throws InvalidCastException when the collection is
        /// built.
        /// </summary>
        public ObservableCollection<JiaoDaoFangFaViewModel> GetJdff()
        {
            var JdffDatas = new ObservableCollection<JiaoDaoFangFaViewModel>();

            var objList = StructureSetManager.GetStructureSetting(StructSettingType.Jdffs);
            JdffDatas = new ObservableCollection<JiaoDaoFangFaViewModel>(objList.Cast<JiaoDaoFangFaViewModel>());
            return JdffDatas;
        }

        /// <summary>
        /// Passes the whole collection to UpdateSetting under Jdffs, cast back to
        /// ProjectStructureSetting. An empty collection is passed on as an empty list.
        /// </summary>
        public void SaveToProjectData(ObservableCollection<JiaoDaoFangFaViewModel> jiaoDaoFangFaViewModels)
        {
            StructureSetManager.UpdateSetting(StructSettingType.Jdffs, jiaoDaoFangFaViewModels.Cast<ProjectStructureSetting>().ToList());
        }
    }
}
