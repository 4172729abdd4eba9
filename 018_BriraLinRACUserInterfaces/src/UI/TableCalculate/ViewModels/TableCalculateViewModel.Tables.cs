using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.UI.TableCalculate.Business;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels
{
    /// <summary>
    /// The table calculation window's model: the pile tables (桩基工程量表) of the current model,
    /// a new one on a layer, their parameters through the parameter window, and their quantities
    /// calculated by the engine's table calculation (ITableCalculationManager).
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TableCalculateViewModel : NotificationObject
    {
        private readonly IRevitModelManager revitModelManager;
        private readonly ITableCalculationManager tableCalculationManager;
        private TableInstance selectedTable;
        private Layer selectedLayer;
        private IList<AnalysisProperty> selectedResults;
        private bool isConnected;
        private bool isCompleted;

        [ImportingConstructor]
        public TableCalculateViewModel(IRevitModelManager revitModelManager, ITableCalculationManager tableCalculationManager)
        {
            this.revitModelManager = revitModelManager;
            this.tableCalculationManager = tableCalculationManager;
            // The add-in's event aggregator, as the commands reach it.
            EventAggregator = AddInStartup.GetInstance().IoCContainer.GetInstance<IEventAggregator>();
            Warehouse = new TableCalculateWarehouse();
            TableCalculateService = new TableCalculateService(() => { IsConnected = false; IsCompleted = true; });
            ParameterControl = new ParameterControl();
            var model = revitModelManager.CurrentModel;
            Layers = model.ProjLayerMgr.Layers;
            SelectedLayer = Layers.FirstOrDefault();
            Tables = new ObservableCollection<TableInstance>(model.TableComponentManager.GetComponentInstances(ComponentType.ZhuangJi));
            AddTableCommand = new DelegateCommand(AddTable, () => SelectedLayer != null);
            CalculateCommand = new DelegateCommand(Calculate, () => Tables.Count > 0);
        }

        #region 窗口

        public IEventAggregator EventAggregator { get; private set; }

        /// <summary>
        /// True while another window relies on this one (it then hides instead of closing).
        /// </summary>
        public bool IsRelyOnCurrentWindow { get; set; }

        /// <summary>
        /// True from the start of a calculation until the window ends it.
        /// </summary>
        public bool IsConnected
        {
            get { return isConnected; }
            private set
            {
                isConnected = value;
                RaisePropertyChanged(() => IsConnected);
            }
        }

        public bool IsCompleted
        {
            get { return isCompleted; }
            set
            {
                isCompleted = value;
                RaisePropertyChanged(() => IsCompleted);
            }
        }

        /// <summary>
        /// The results of the last calculation.
        /// </summary>
        public TableResultSet TableResultSest { get; private set; }

        public TableCalculateWarehouse Warehouse { get; private set; }

        public TableCalculateService TableCalculateService { get; private set; }

        public WindowStatusEnum WindowStatus { get; set; }

        public ParameterControl ParameterControl { get; private set; }

        public bool IsBaseUseParameterInput { get; set; }

        public bool IsSelectComponents { get; set; }

        #endregion

        #region 工程量表

        public IList<Layer> Layers { get; private set; }

        /// <summary>
        /// The layer a new table goes on.
        /// </summary>
        public Layer SelectedLayer
        {
            get { return selectedLayer; }
            set
            {
                selectedLayer = value;
                RaisePropertyChanged(() => SelectedLayer);
            }
        }

        public ObservableCollection<TableInstance> Tables { get; private set; }

        /// <summary>
        /// The table the parameter window opens on; its calculated properties are SelectedResults.
        /// </summary>
        public TableInstance SelectedTable
        {
            get { return selectedTable; }
            set
            {
                selectedTable = value;
                ParameterControl.Table = value;
                RaisePropertyChanged(() => SelectedTable);
                SelectedResults = value == null || TableResultSest == null || TableResultSest.Result == null || !TableResultSest.Result.ContainsKey(value)
                    ? new List<AnalysisProperty>() : TableResultSest.Result[value];
            }
        }

        public IList<AnalysisProperty> SelectedResults
        {
            get { return selectedResults; }
            private set
            {
                selectedResults = value;
                RaisePropertyChanged(() => SelectedResults);
            }
        }

        public ICommand AddTableCommand { get; private set; }

        public ICommand CalculateCommand { get; private set; }

        /// <summary>
        /// A new pile table of one pile on the selected layer, added to the model's tables and chosen.
        /// </summary>
        private void AddTable()
        {
            var tables = revitModelManager.CurrentModel.TableComponentManager;
            var define = tables.CreateComponentDefine(SelectedLayer.Id, ComponentType.ZhuangJi);
            tables.AddComponentDefine(define);
            var table = tables.CreateComponentInstance(define);
            table.TableCount = 1;
            tables.AddComponentInstance(table);
            Tables.Add(table);
            SelectedTable = table;
        }

        /// <summary>
        /// Calculates the tables one after another (a cancelled run stops before its next table);
        /// the results are the run's once it has gone through all of them.
        /// </summary>
        public void Calculate()
        {
            var task = new TableCalculateTask();
            Warehouse.CurrentTask = task;
            TableResultSest = new TableResultSet();
            IsConnected = true;
            IsCompleted = false;
            Busy.StartWaiting();
            try
            {
                var results = new Dictionary<TableInstance, IList<AnalysisProperty>>();
                foreach (var table in Tables)
                {
                    if (task.IsCancelled) return;
                    results[table] = tableCalculationManager.CalculateTableInstance(table);
                }
                TableResultSest.Result = results;
                IsCompleted = true;
            }
            finally
            {
                Busy.StopWaiting();
            }
            SelectedTable = SelectedTable;
        }

        #endregion
    }
}
