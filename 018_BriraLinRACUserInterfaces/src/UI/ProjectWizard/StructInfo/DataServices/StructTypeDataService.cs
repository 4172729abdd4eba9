/*
 * Holds the project's Jglx structure settings grouped by CtId and writes them back. Initialize
 * reads them through a short-lived project data instance into Jglx. GetJglx searches every group
 * by CgName, and SaveToProject flattens all groups into one list for UpdateSetting through a
 * separate instance. Jglx is null until Initialize runs, so Initialize must be called before
 * GetJglx or SaveToProject.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.Core.Service;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Common;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices
{
    public static class CloneHelper
    {
    }

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class StructTypeDataService
    {
        [Import]
        public IRevitModelManager RmDataManage { get; set; }

        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }

        public IDictionary<ComponentType, IList<ProjectJglxSetting>> Jglx { get; private set; }

        public StructTypeDataService()
        {
        }

        #region Public method
        public IList<string> GetComponentNameList()
        {
            var g = ComponentGroupManager.listCg();

            // Groups with a null or empty name are left out.
            return (from c in g where !string.IsNullOrEmpty(c.name) select c.name).ToList();
        }

        public IList<ProjectJglxSetting> GetJglx(string cgName)
        {
            var n = from c in Jglx from cg in c.Value where cg.CgName == cgName select cg;

            var modelSetting = n as IList<ProjectJglxSetting> ?? n.ToList();
            // No match gives null rather than an empty list, so callers must check for null.
            return !modelSetting.Any() ? null : modelSetting.ToList();
        }

        public void RecoveryData()
        {
            // Reloads the settings from the project and at once writes the same settings back.
            Initialize();
            SaveToProject();
        }

        public void Initialize()
        {
            using (var p = RmDataManage.CreateProjectDataManageInstance())
            {

                var s = p.StructureSetManager.GetStructureSetting(StructSettingType.Jglx);
                var jglxs = s.Cast<ProjectJglxSetting>().ToList();

                // Each CtId becomes one key, and its list keeps the settings in the order they
                // were read.
                Jglx = jglxs.GroupBy(j => j.CtId).ToDictionary(js => js.Key, js => (IList<ProjectJglxSetting>)js.ToList());
            }
        }

        public void SaveToProject()
        {
            using (var p = RmDataManage.CreateProjectDataTransManageInstance())
            {
                var all = (from tp in Jglx from tp1 in tp.Value select (ProjectStructureSetting)tp1).ToList();
                p.StructureSetManager.UpdateSetting(StructSettingType.Jglx, all);
            }
        }
        #endregion
    }
}
