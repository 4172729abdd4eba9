/*
 * Backs a dialog that edits five stratum rows and stores each row's fields as project info values.
 * Init loads items from the project info manager and picks five codes per field from fixed ranges.
 * It then fills the rows either from the stored names or from default names. ConfirmCommand
 * reverses this, turning each row into one item per field whose code is a field base plus the row
 * Id. The constructor takes the manager from the active model first, then creates the commands,
 * then calls Init, which depends on the manager being set.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.Shared;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class StratumSetViewModel : NotificationObject
    {
        /// <summary>
        /// Obtained from the active Revit model at construction; Init reads the stored stratum
        /// values through it.
        /// </summary>
        private readonly IProjInfoValueManager _projInfoValueManager;

        #region 属性 字段
        /// <summary>
        /// Built anew by each Init call, and holds StratumItemViewModel rows with Ids 0 to 4.
        /// </summary>
        private ListCollectionView _StratumItems;
        public ListCollectionView StratumItems
        {
            get
            {
                return _StratumItems;
            }
            set
            {
                _StratumItems = value;
                RaisePropertyChanged("StratumItems");
            }
        }

        public ICommand HelpCommand { get; private set; }
        public ICommand RevertCommand { get; private set;}
        public DelegateCommand<Window> ConfirmCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        #endregion

        /// <summary>
        /// 参考：StratumItemViewModel constructor <br/>
        /// 参考："项目地质信息"参数设置  <br/>
        /// 
        /// </summary>
        private void InitActions()
        {
            HelpCommand = new DelegateCommand(
                () => { ServiceFactory.ConfigureService.Help(); });

            RevertCommand = new DelegateCommand(
                () => { }
            );

            // Saves the rows and closes the dialog. Setting DialogResult requires a window opened
            // with ShowDialog, otherwise WPF throws.
            ConfirmCommand = new DelegateCommand<Window>(window =>
            {
                // Each code is a field base plus the row Id, matching the ranges Init reads: row
                // Id 2 yields 7002 for its name, 6002 for diameter, 6202 for depth, 6402 for wet
                // and 6502 for rock. The list is grouped by field, with all names first, then all
                // diameters, and so on.
                var projectInfoItems  =StratumItems.Cast<StratumItemViewModel>().Select(stratumItemViewModel => new ProjectInfoItem(7000 + stratumItemViewModel.Id)
                {
                    ProValue = stratumItemViewModel.Name
                }).ToList();
                projectInfoItems.AddRange(StratumItems.Cast<StratumItemViewModel>().Select(x => new ProjectInfoItem(
                    6000 + x.Id)
                {
                    ProValue = x.DiaHs
                }));

                projectInfoItems.AddRange(StratumItems.Cast<StratumItemViewModel>().Select(x => new ProjectInfoItem(
                    6200 + x.Id)
                {
                    ProValue = x.DeepHs
                }));

                // Booleans are stored as the text 是 (yes) or 否 (no), and Init treats only 是 as
                // true.
                projectInfoItems.AddRange(StratumItems.Cast<StratumItemViewModel>().Select(x => new ProjectInfoItem
                    (6400 + x.Id)
                {
                    ProValue = x.WetHs ? "是" : "否"
                }));

                projectInfoItems.AddRange(StratumItems.Cast<StratumItemViewModel>().Select(x => new ProjectInfoItem
                    (6500 + x.Id)
                {
                    ProValue = x.IsRock ? "是" : "否"
                }));

                SaveProjectInfoValue(projectInfoItems);

                window.DialogResult = true;
                window.Close();
            });

            // Closes without saving and without setting DialogResult.
            CancelCommand = new DelegateCommand<Window>(window => window.Close());

        }

        public void Init()
        {
            // Replaces any previous rows, so calling Init again discards unsaved edits.
            StratumItems = new ListCollectionView(new List<StratumItemViewModel>());
            var projectInfoItems = _projInfoValueManager.GetProjectInfoItems("DZ_ZC");
            // Each field takes codes from its base to base+4 and sorts them, so list position
            // equals row Id when exactly five are found.
            var nameItems = projectInfoItems.Where(x => x.InfoCode >= 7000 && x.InfoCode < 7005)
                                       .OrderBy(x => x.InfoCode)
                                       .ToList();
            var diameterItems = projectInfoItems.Where(x => x.InfoCode >= 6000 && x.InfoCode < 6005)
                                        .OrderBy(x => x.InfoCode)
                                        .ToList();
            var depthItems = projectInfoItems.Where(x => x.InfoCode >= 6200 && x.InfoCode < 6205)
                                       .OrderBy(x => x.InfoCode)
                                       .ToList();
            var wetItems = projectInfoItems.Where(x => x.InfoCode >= 6400 && x.InfoCode < 6405)
                                       .OrderBy(x => x.InfoCode)
                                       .ToList();
            var rockItems = projectInfoItems.Where(x => x.InfoCode >= 6500 && x.InfoCode < 6505)
                                       .OrderBy(x => x.InfoCode)
                                       .ToList();
            // Stored names are used only when all five are present; otherwise the default rows
            // below apply.
            if (nameItems.Count == 5)
            {
                #region 赋值
                StratumItems.AddNewItem(new StratumItemViewModel(0) { Name = nameItems[0].ProValue });
                StratumItems.AddNewItem(new StratumItemViewModel(1) { Name = nameItems[1].ProValue });
                StratumItems.AddNewItem(new StratumItemViewModel(2) { Name = nameItems[2].ProValue });
                StratumItems.AddNewItem(new StratumItemViewModel(3) { Name = nameItems[3].ProValue });
                StratumItems.AddNewItem(new StratumItemViewModel(4) { Name = nameItems[4].ProValue });

                // Each other field is copied only when its own range holds exactly five items. A
                // field with fewer or more items keeps the row's default, which is null text or
                // false.
                StratumItems.OfType<StratumItemViewModel>().ForEach(x =>
                {
                    if (diameterItems.Count == 5)
                        x.DiaHs = diameterItems[x.Id].ProValue;//"Diameter" 直径
                    if (depthItems.Count == 5)
                        x.DeepHs = depthItems[x.Id].ProValue;
                    if (wetItems.Count == 5)
                        x.WetHs = wetItems[x.Id].ProValue=="是";
                    if (rockItems.Count == 5)
                        x.IsRock = rockItems[x.Id].ProValue == "是";
                });
                #endregion
            }
            else
            {
                #region 赋值
                // Default rows are three preset stratum names followed by two blank rows.
                StratumItems.AddNewItem(new StratumItemViewModel(0) { Name = "素填土" });
                StratumItems.AddNewItem(new StratumItemViewModel(1) { Name = "淤泥质土" });
                StratumItems.AddNewItem(new StratumItemViewModel(2) { Name = "岩石" });
                StratumItems.AddNewItem(new StratumItemViewModel(3) { Name = "" }); //第4行默认为空
                StratumItems.AddNewItem(new StratumItemViewModel(4) { Name = "" });
                SetProjectInfoValue(projectInfoItems);

                StratumItems.OfType<StratumItemViewModel>().ForEach(x =>
                {
                    if (diameterItems.Count == 5)
                        x.DiaHs = diameterItems[x.Id].ProValue;//"Diameter" 直径
                    if (depthItems.Count == 5)
                        x.DeepHs = depthItems[x.Id].ProValue;
                    if (wetItems.Count == 5)
                        x.WetHs = wetItems[x.Id].ProValue == "是";
                    if (rockItems.Count == 5)
                        x.IsRock = rockItems[x.Id].ProValue == "是";
                });
                #endregion
            }
            StratumItems.MoveCurrentTo(StratumItems.CurrentItem);
        }

        /// <summary>
        /// MEF calls this constructor, and with the NonShared policy it creates a new view model
        /// for each import.
        /// </summary>
        [ImportingConstructor]
        public StratumSetViewModel(IRevitModelManager revitModelManager)
        {
            _projInfoValueManager = revitModelManager.ActiveRevitModel.ProjInfoMgr;

            InitActions();
            // Init runs after the manager is assigned and after InitActions, because it reads
            // through _projInfoValueManager.
            Init();
        }
    }
}
