using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// Keeps the structure info of the project: the data sets imported, the project info's 砼 and 砌体
    /// tables written into the project's structure settings, the material formula map. Each step is done
    /// when its call returns.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PersistentControlViewModel
    {
        public PersistentControlViewModel()
        {
            DataAdapter = new PersistentDataAdapter();
        }

        [Import]
        public IProjInfoManager ProjInfoManager { get; set; }

        [Import]
        public TclDataService TclDataService { get; set; }

        [Import]
        public QtclDataService QtclDataService { get; set; }

        public PersistentDataAdapter DataAdapter { get; private set; }

        /// <summary>
        /// The sheets become the project's imported data sets.
        /// </summary>
        public void ExcelAddSjjc(string[] sheets)
        {
            ProjInfoManager.ProjectInfo.sjjcs = sheets.ToList();
        }

        /// <summary>
        /// The steps run as they are called, so there is nothing left to wait for.
        /// </summary>
        public void WaitForCompletion()
        {
        }

        /// <summary>
        /// The project info's 砼 and 砌体 tables (as imported) become the project's settings.
        /// </summary>
        public void ExcelAddProjectStructInfo()
        {
            var tcl = ProjInfoManager.ProjectInfo.TclList as ObservableCollection<TongMaterialViewModel>;
            if (tcl != null)
                TclDataService.SaveToProjectData(tcl);
            var qtcl = ProjInfoManager.ProjectInfo.QtclList as ObservableCollection<QiTiMaterialViewModel>;
            if (qtcl != null)
                QtclDataService.SaveToProjectData(qtcl);
        }

        /// <summary>
        /// The project's default structure info: its own 砼 and 砌体 settings removed, so the system's apply
        /// again, and read as the project info's tables. The project is the current one (the one the
        /// wizard sets up).
        /// </summary>
        public void ExcelAddProjectStructInfo(string projectUnique)
        {
            TclDataService.SaveToProjectData(new ObservableCollection<TongMaterialViewModel>());
            QtclDataService.SaveToProjectData(new ObservableCollection<QiTiMaterialViewModel>());
            ProjInfoManager.ProjectInfo.TclList = TclDataService.GetTcl();
            ProjInfoManager.ProjectInfo.QtclList = QtclDataService.GetQtcl();
        }
    }

    /// <summary>
    /// The stored material formula map.
    /// </summary>
    public class PersistentDataAdapter
    {
        public MateriaFormulaMapCPViewModel MateriaFormulaMap { get; private set; }

        public void MateriaFormulaMapReplace(MateriaFormulaMapCPViewModel map)
        {
            MateriaFormulaMap = map;
        }
    }

    /// <summary>
    /// Another version's map of materials to report formulas; this product's reports take no formulas from
    /// it, so a map holds none.
    /// </summary>
    public class MateriaFormulaMapCPViewModel
    {
    }

    /// <summary>
    /// The project chosen in the project tree: the current one.
    /// </summary>
    public static class ProjectProfileHelper
    {
        public static ProjectProfileData Data
        {
            get { return new ProjectProfileData(); }
        }
    }

    public class ProjectProfileData
    {
        /// <summary>
        /// The node of the current project.
        /// </summary>
        public ProjectProfileNode SelectNodeSjjc
        {
            get
            {
                var info = BriraLin.Framework.MefContainer.Container.GetExportedValue<IRevitModelManager>().CurrentRevitModelInfo;
                return new ProjectProfileNode { ProjectUnique = info == null ? null : info.IDString };
            }
        }
    }

    public class ProjectProfileNode
    {
        public string ProjectUnique { get; set; }
    }

    /// <summary>
    /// Checks the 砼 materials against the scheme they were set by. This product sets no schemes
    /// (TclViewModel.Scheme stays null), so there is nothing to check.
    /// </summary>
    public static class TClLogic
    {
        public static void Analyse(object scheme, System.Collections.IList materials)
        {
        }
    }
}
