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

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class StratumSetViewModel : NotificationObject
    {
        private readonly IProjInfoManager _projInfoManager;

        #region 属性 字段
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

            ConfirmCommand = new DelegateCommand<Window>(window =>
            {
                // Each row is written into the project's stratum of its Id (a new stratum when the
                // project has none of that Id).
                SaveStratumItems(StratumItems.Cast<StratumItemViewModel>().ToList());

                // Setting DialogResult before Close lets a caller of ShowDialog see true; the
                // cancel path leaves it unset.
                window.DialogResult = true;
                window.Close();
            });

            CancelCommand = new DelegateCommand<Window>(window => window.Close());

        }

        public void Init()
        {
            var stratumItems = _projInfoManager.StratumItems ?? new List<StratumItem>();
            var rows = new List<StratumItemViewModel>();
            // The project's strata in Id order; with none, the default five rows (the first
            // three named, rows 4 and 5 empty).
            if (stratumItems.Count > 0)
            {
                #region 赋值
                foreach (var item in stratumItems.OrderBy(x => x.Id))
                {
                    rows.Add(new StratumItemViewModel(item.Id) { Name = item.Name, DiaHs = item.DiaHs, DeepHs = item.DeepHs, WetHs = item.WetHs, IsRock = item.IsRock });
                }
                #endregion
            }
            else
            {
                #region 赋值
                rows.Add(new StratumItemViewModel(0) { Name = "素填土" });
                rows.Add(new StratumItemViewModel(1) { Name = "淤泥质土" });
                rows.Add(new StratumItemViewModel(2) { Name = "岩石" });
                // Rows 3 and 4 start with an empty name.
                rows.Add(new StratumItemViewModel(3) { Name = "" }); //第4行默认为空
                rows.Add(new StratumItemViewModel(4) { Name = "" });
                #endregion
            }
            StratumItems = new ListCollectionView(rows);
            StratumItems.MoveCurrentTo(StratumItems.CurrentItem);
        }

        /// <summary>
        /// The rows become the project's strata.
        /// </summary>
        public void SaveStratumItems(IList<StratumItemViewModel> rows)
        {
            var stratumItems = _projInfoManager.StratumItems;
            foreach (var row in rows)
            {
                var item = stratumItems.FirstOrDefault(x => x.Id == row.Id);
                if (item == null)
                {
                    item = new StratumItem { Id = row.Id };
                    stratumItems.Add(item);
                }
                item.Name = row.Name;
                item.DiaHs = row.DiaHs;
                item.DeepHs = row.DeepHs;
                item.WetHs = row.WetHs;
                item.IsRock = row.IsRock;
            }
        }

        [ImportingConstructor]
        public StratumSetViewModel(IProjInfoManager projInfoManager)
        {
            // The strata are those of the project information (地层类型).
            _projInfoManager = projInfoManager;

            InitActions();
            Init();
        }
    }
}
