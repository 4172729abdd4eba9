/*
 * Edits quantity-output calculation rules in two modes, chosen by IsQd: rows built from the Qd
 * tree, or rows built from the De tree, which the messages call rebar deduction. MEF creates a
 * fresh instance per import. The constructor wires the commands and MEF then sets the imported
 * services. Initialize(true) must run first to load both trees, and Initialize(false) then picks
 * the Qd tree and builds the grid. LoadOutputFlexData merges the active tree's nodes with stored
 * dispatch records into OutputFlexData, SaveData writes the used rows back through the data
 * service and to XML, and the validation helpers check codes and names.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using BriraLin.RAC.Common.Extension;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Enum;
    using BriraLin.RAC.UserInterfaces.Commands;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas;
    using BriraLin.RAC.Utility;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using System.ComponentModel.Composition;
    using System;
    using NPOI.SS.UserModel;
    using Microsoft.Win32;
    using NPOI.HSSF.UserModel;
    using NPOI.XSSF.UserModel;

    /// <summary>
    /// 输出ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class OutputViewModel : NotificationObject
    {
        #region Fields

        /// <summary>
        /// Set by MEF property injection after the constructor has run, so no injected service is
        /// available inside the constructor.
        /// </summary>
        private IProjOutputDataService outputDataService;
        private IOutputImportService outputImportService;
        private IOutputExportService outputExportService;
        /// <summary>
        /// Used by SaveData to write the records returned by the data service into the
        /// calculation-rule XML file.
        /// </summary>
        private ProOutputXmlWrite proOutputXmlWrite;
        private IList<ProjectOutputTreeNode> qdTreeData;
        private IList<ProjectOutputTreeNode> deTreeData;
        private IList<ProjectOutputTreeNode> outputTreeData;
        private bool refreshDeConversion;
        /// <summary>
        /// Selects the tree that LoadOutputFlexData, SaveData and GetSelectedNode work on: true
        /// uses QdTreeData, false uses DeTreeData.
        /// </summary>
        private bool isQdMode;
        private bool isButtonEnable;
        private bool isQd;
        private bool isDe;
        private ObservableCollection<ProjOutputFlexData> outputFlexData;
        private ProjectOutputTreeNode selectedNode = null;
        /// <summary>
        /// Starts as GR and filters only the newly created Qd rows in LoadOutputFlexData; rows that
        /// already have stored data are kept whatever their type.
        /// </summary>
        private ComponentType currentComponent = ComponentType.GR;
        private ProjOutputFlexData selectedItem;
        private string comboBoxSelectedItem;
        private IList<string> groupSigns;

        #endregion

        #region Commands

        private ICommand treeItemChangedCommand;
        private ICommand addCommand;
        private ICommand deleteCommand;
        private ICommand importCommand;
        private ICommand exportCommand;
        private ICommand recoveryCommand;
        private ICommand codeChangedCommand;
        private ICommand selectionChangedCommand;
        private ICommand outputCheckedCommand;
        private DelegateCommand<Window> showExpressCommand;
        private DelegateCommand<Window> showBasicTranslateCommand;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public OutputViewModel()
        {
            // Runs before MEF fills the [Import] properties, so the command objects get this
            // instance but must not use the services at construction time.
            InitializeCommands();
        }

        #endregion


        #region 注入数据服务

        /// <summary>
        /// 工程量数据服务注入
        /// </summary>
        [Import]
        public IProjOutputDataService OutputDataSevrice
        {
            // Initialize and LoadOutputFlexData call this service without a null check, so the
            // import must be satisfied before either runs.
            get { return outputDataService; }
            set { outputDataService = value; }
        }

        /// <summary>
        /// 输出 Import 数据服务注入
        /// </summary>
        [Import]
        public IOutputImportService OutputImportService
        {
            get { return outputImportService; }
            set { outputImportService = value; }
        }

        /// <summary>
        /// 输出 Export 数据服务注入
        /// </summary>
        [Import]
        public IOutputExportService OutputExportService
        {
            get { return outputExportService; }
            set { outputExportService = value; }
        }

        /// <summary>
        /// 计算规则Xml文件写入类注入
        /// </summary>
        [Import]
        public ProOutputXmlWrite ProOutputXmlWrite
        {
            get { return proOutputXmlWrite; }
            set { proOutputXmlWrite = value; }
        }

        #endregion


        #region 树形数据结构

        /// <summary>
        /// Assigned by Initialize(true). Like most setters here, it stores the value without
        /// raising PropertyChanged, so bindings only refresh when a notification is raised
        /// elsewhere.
        /// </summary>
        public IList<ProjectOutputTreeNode> QdTreeData
        {
            get { return qdTreeData; }
            private set
            {
                if (value != qdTreeData)
                {
                    qdTreeData = value;
                }
            }
        }

        public IList<ProjectOutputTreeNode> DeTreeData
        {
            get { return deTreeData; }
            private set
            {
                if (value != deTreeData)
                {
                    deTreeData = value;
                }
            }
        }

        /// <summary>
        /// 标记刷新钢筋扣减结构树
        /// </summary>
        public bool RefreshDeConversion
        {
            // Set to true by SaveData after a successful save in Qd mode, which marks the
            // deduction tree for a reload.
            get { return refreshDeConversion; }
            set
            {
                if (value != refreshDeConversion)
                {
                    refreshDeConversion = value;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Initialize(false) and GetSelectedNode point this at QdTreeData. Initialize raises the
        /// change notification for it by hand because this setter does not.
        /// </summary>
        public IList<ProjectOutputTreeNode> OutputTreeData
        {
            get { return outputTreeData; }
            set
            {
                if (value != outputTreeData)
                {
                    outputTreeData = value;
                }
            }
        }

        /// <summary>
        /// 树是否可用
        /// </summary>
        public bool IsQdMode
        {
            get { return isQdMode; }
            private set
            {
                if (value != isQdMode)
                    isQdMode = value;
            }
        }

        /// <summary>
        /// Has a public setter. Initialize(false) forces it to true before loading rows, so a
        /// caller that wants De rows has to change it afterwards and reload.
        /// </summary>
        public bool IsQd
        {
            get { return isQd; }
            set
            {
                if (value != isQd)
                {
                    isQd = value;
                }
            }
        }

        public bool IsDe
        {
            get { return isDe; }
            private set
            {
                if (value != isDe)
                {
                    isDe = value;
                }
            }
        }

        /// <summary>
        /// Basic translation is allowed when at least one row is used and IsCompeleteCreate finds
        /// no used row whose code and name are both blank.
        /// </summary>
        private bool CanBasicTranslate()
        {
            var re = (from r in OutputFlexData where r.Used == true select r).Any
                () && IsCompeleteCreate();

            return re;
        }

        public bool IsButtonEnable
        {
            get { return isButtonEnable; }
            set
            {
                if (value != isButtonEnable)
                    isButtonEnable = value;
            }
        }

        /// <summary>
        /// LoadOutputFlexData replaces this collection wholesale rather than editing it. Because
        /// the setter raises no notification, a view bound to the old collection keeps showing it.
        /// </summary>
        public ObservableCollection<ProjOutputFlexData> OutputFlexData
        {
            get { return outputFlexData; }
            set
            {
                if (value != outputFlexData)
                {
                    outputFlexData = value;
                }
            }
        }

        /// <summary>
        /// Keeps SelectedItem in step with the tree. When the node is cleared, the current row
        /// stays selected and NotifyOrigDataChanged gets that same row as both new and previous.
        /// When a node is chosen, its used rows are looked up.
        /// </summary>
        public ProjectOutputTreeNode SelectedNode
        {
            get { return selectedNode; }
            set
            {
                if (value != selectedNode)
                {
                    selectedNode = value;
                    // Clearing the node gives a one-element array, so the final assignment below
                    // always finds a row and never takes the null branch.
                    IList<ProjOutputFlexData> result;

                    if (selectedNode == null)
                    {
                        result = new []{ SelectedItem };
                        var tp = selectedItem;
                        selectedItem = result[0];

                        OutputVolumeCalcServices.NotifyOrigDataChanged(selectedItem, new List<ProjOutputFlexData>() { tp }, null);

                    }
                    else
                    {
                        result = this.GetUsedTypeListBySelectedNode(selectedNode);
                        // With exactly one row, the calculation service is told about the switch
                        // from the old selection, and the backing field is updated directly. The
                        // SelectedItem assignment below then sees an equal value and raises no
                        // PropertyChanged.
                        if (result.Count == 1)
                        {

                            var onlyRow = result[0];
                            OutputVolumeCalcServices.NotifyOrigDataChanged(result[0], new List<ProjOutputFlexData>() { selectedItem }, null);
                            selectedItem = onlyRow;

                        }
                    }

                    // With two or more rows, the first is selected through the property and
                    // PropertyChanged is raised. With none, the selection becomes null.
                    SelectedItem = result.Count == 0 ? null :result[0];

                }
            }
        }

        public ComponentType CurrentComponent
        {
            get { return currentComponent; }
            set
            {
                if (value != currentComponent)
                {
                    currentComponent = value;

                }
            }
        }

        /// <summary>
        /// Unlike most properties here, it raises PropertyChanged, so replacing the row through the
        /// property updates the bound view.
        /// </summary>
        public ProjOutputFlexData SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value != selectedItem)
                {
                    selectedItem = value;
                    RaisePropertyChanged("SelectedItem");
                }
            }
        }

        public string ComboBoxSelectedItem
        {
            get { return comboBoxSelectedItem; }
            set
            {
                if (value != comboBoxSelectedItem)
                {
                    comboBoxSelectedItem = value;
                    RaisePropertyChanged("ComboBoxSelectedItem");
                }
            }
        }

        /// <summary>
        /// 所有的分项组类型
        /// </summary>
        public IList<string> GroupSigns
        {
            get { return groupSigns; }
            set
            {
                if (value != groupSigns)
                {
                    groupSigns = value;
                    RaisePropertyChanged("GroupSigns");
                }
            }
        }


        #endregion

        #region Commands

        public ICommand TreeItemChangedCommand
        {
            get { return treeItemChangedCommand; }
            private set { treeItemChangedCommand = value; }
        }

        public ICommand AddCommand
        {
            get { return addCommand; }
            private set { addCommand = value; }
        }

        public ICommand DeleteCommand
        {
            get { return deleteCommand; }
            private set { deleteCommand = value; }
        }

        public ICommand ImportCommand
        {
            get { return importCommand; }
            private set { importCommand = value; }
        }

        public ICommand ExportCommand
        {
            get { return exportCommand; }
            private set { exportCommand = value; }
        }

        public ICommand RecoveryCommand
        {
            get { return recoveryCommand; }
            private set { recoveryCommand = value; }
        }

        public ICommand CodeChangedCommand
        {
            get { return codeChangedCommand; }
            private set { codeChangedCommand = value; }
        }

        /// <summary>
        /// SelectionChangedCommand and OutputCheckedCommand are separate ReCalculCommand instances
        /// bound to this view model, so both UI events run the same recalculation command.
        /// </summary>
        public ICommand SelectionChangedCommand
        {
            get { return selectionChangedCommand; }
            private set { selectionChangedCommand = value; }
        }

        public ICommand OutputCheckedCommand
        {
            get { return outputCheckedCommand; }
            private set { outputCheckedCommand = value; }
        }

        /// <summary>
        /// 显示快速转换窗体命令
        /// </summary>
        public DelegateCommand<Window> ShowExpressCommand
        {
            get { return showExpressCommand; }
            private set { showExpressCommand = value; }
        }

        /// <summary>
        /// 显示 基础转换窗体命令
        /// </summary>
        public DelegateCommand<Window> ShowBasicTranslateCommand
        {
            get { return showBasicTranslateCommand; }
            private set { showBasicTranslateCommand = value; }
        }

        #endregion

        #region Methods

        void InitializeCommands()
        {
            AddCommand = new AddOutputListItemCommad(this);
            DeleteCommand = new DelOutputListItemCommand(this);
            ImportCommand = new OutputImportCommand(this);
            ExportCommand = new OutputExportCommand(this);
            RecoveryCommand = new OutputRecoveryCommand(this);
            CodeChangedCommand = new OutputCodeChangedCommand(this);
            SelectionChangedCommand = new ReCalculCommand(this);
            // Both window commands take the dialog Window as their parameter and show it modally.
            // ShowBasicTranslateCommand first checks CanBasicTranslate.
            ShowExpressCommand = new DelegateCommand<Window>(ShowExpress);
            TreeItemChangedCommand = new TreeItemChangedCommand(this);
            OutputCheckedCommand = new ReCalculCommand(this);
            ShowBasicTranslateCommand = new DelegateCommand<Window>(ShowBasicTranslate);


        }


        /// <summary>
        /// Has two phases. Pass true to fetch both trees from the data service, then false to show
        /// the Qd tree and build the rows. The second phase indexes QdTreeData[0], so it fails if
        /// the first phase never ran or returned no root.
        /// </summary>
        public void Initialize(bool loadTreeData)
        {
            if (loadTreeData)
            {
                QdTreeData = OutputDataSevrice.GetOutputTreeData();
                DeTreeData = OutputDataSevrice.GetDeduTreeData();

            }
            else
            {
                OutputTreeData = QdTreeData;

                GroupSigns = OutputFlexDataSigns.ProjOutputDeed;

                // Seeds the grid only when nothing is selected yet. The value GetSelectedNode
                // returns is discarded; it is called for its side effect of setting OutputTreeData
                // when that is null.
                if (SelectedItem == null)
                {
                    GetSelectedNode();
                    RaisePropertyChanged("OutputTreeData");
                    var des = this.GetUsedTypeListBySelectedNode(OutputTreeData[0]);
                    OutputFlexData = new ObservableCollection<ProjOutputFlexData>(des);
                }

                // Forces Qd mode, so the LoadOutputFlexData call below always rebuilds rows from
                // the Qd tree and replaces the collection seeded above.
                IsQd = true;

                LoadOutputFlexData();

            }
        }

        /// <summary>
        /// For each DispatchTreeNode directly under the first root of the active tree, it uses the
        /// matching stored dispatch record if there is one, or else creates a default row. It then
        /// publishes the rows and selects the first one, or null when no rows result.
        /// </summary>
        void LoadOutputFlexData()
        {
            IList<DispatchTreeNode> source;
            ObservableCollection<ProjOutputFlexData> result = new ObservableCollection<ProjOutputFlexData>();
            var re = OutputDataSevrice.GetDisPatchDatas();

            // Rebuilds the map so that each distinct value maps to itself. For example, values {A,
            // B, A} give {A:A, B:B}. Distinct is what prevents ToDictionary from throwing on a
            // duplicate key.
            var outputMap = OutputFlexDataSigns.ProjOutputDic;

            outputMap = outputMap.Values.Distinct().ToDictionary(t => t);

            if (IsQd)
            {
                // Only direct children of the first root that are DispatchTreeNode take part;
                // deeper nodes and nodes of other types are skipped.
                source = QdTreeData[0].Children.OfType<DispatchTreeNode>().ToList();

                foreach (var item in source)
                {

                    string codeer = item.Code;

                    ComponentType type = item.ComponentType;

                    // A stored entry matches on equal code and type. Pillar rebar has an extra
                    // rule: a tree code ending in "g" also matches the stored code formed by
                    // appending "j" to it, provided the types match. For example, node code "xg"
                    // of type PillarBar matches stored code "xgj".
                    var datar = re.FirstOrDefault(o =>
                      ( (codeer == o.Code && type == o.ComponentType)
                      || (codeer.EndsWith("g")&&o.Code == codeer + "j"&&type==o.ComponentType&&type==ComponentType.PillarBar)
                      ));

                    // A stored record restores the used flag, backup and measure-unit data. Its
                    // output state is Output when it is used and Nothing otherwise. LoadCalcu is
                    // then called for the component type before the stored dispatch is converted
                    // back into the row's editable form.
                    if (datar != null)
                    {
                        ProjOutputFlexData data = new ProjOutputFlexData(outputMap)
                        {
                            Used = datar.Used,
                            Code = datar.Code,
                            Type = datar.ComponentType,
                            Name = datar.MeasureUnit.Name,
                            OutPutState = datar.Used ? OutPutState.Output : OutPutState.Nothing,
                            Backup = datar.Backup,
                            SubList = datar.MeasureUnit.SubList
                        };
                        BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility.ComponentUtility.LoadCalcu(data.Type);
                        DispatchDataConvert.Instance.ConvertDeduInverseDispatch2FlexData(data);
                        result.Add(data);
                    }

                    else
                    {
                        // A node without stored data becomes a fresh row, but only when its type
                        // satisfies CurrentComponent.
                        var originalRow = this.CreateOriginalForQd(item);
                        if (this.SatisfyCurrComponentType(originalRow.Type, this.CurrentComponent))
                        {
                            result.Add(originalRow);
                        }

                    }

                }
            }

            else
            {
                source = DeTreeData[0].Children.OfType<DispatchTreeNode>().ToList();
                foreach (var item in source)
                {
                    string codeer = item.Code;

                    // In De mode, a stored record matches when it has the same component type and
                    // its converted code equals the node code, and only if its own code differs
                    // from that converted code. For example, a record with Code "a" and
                    // ConvertedProjOutputCode "b" matches node code "b", but a record whose two
                    // codes are both "b" never matches.
                    var datar = re.FirstOrDefault
                        (o => item.ComponentType== o.ComponentType&& codeer == o.ConvertedProjOutputCode && o.Code != o.ConvertedProjOutputCode
                          );

                    if (datar != null)
                    {
                        ProjOutputFlexData data = new ProjOutputFlexData(outputMap)
                        {
                            Used = datar.Used,
                            Code = datar.Code,
                            Type = datar.ComponentType,
                            SubList = datar.MeasureUnit.SubList,
                            Name = datar.MeasureUnit.Name,
                            ExpressionCalculRule = datar.ProjOutputCalcRule ?? datar.DefaultRule,
                            Backup = datar.Backup,
                            OutPutState = datar.Used ? OutPutState.Output : OutPutState.Nothing
                        };

                        DispatchDataConvert.Instance.ConvertReduceInverseDispatch2FlexData(data);

                        result.Add(data);

                    }

                    else
                    {
                        // An unmatched De node becomes an unused row with trimmed code and name
                        // and the default expression for both the calculation and readable rules;
                        // CreateReduceInverseDispatch then builds its dispatch data.
                        ProjOutputFlexData data = new ProjOutputFlexData(outputMap)
                        {
                            Used = false,
                            Code = item.Code.Trim(),
                            Type = item.ComponentType,
                            SubList = item.SubList,
                            Name = item.Name.Trim(),
                            ExpressionCalculRule = ReverseEvaluateExpreesion.DefaultExpression,
                            ExpressionReadableRule = ReverseEvaluateExpreesion.DefaultExpression,
                            OutPutState = OutPutState.Nothing
                        };

                        DispatchDataConvert.Instance.CreateReduceInverseDispatch(data);

                        result.Add(data);

                        continue;
                    }

                }
            }

            // Selecting the first row goes through the SelectedItem property, so the view is
            // notified of the new selection even though the collection swap itself is silent.
            OutputFlexData = result;

            SelectedItem = OutputFlexData.Count == 0 ? null : OutputFlexData[0];
        }


        /// <summary>
        /// 保存数据
        /// </summary>
        public void SaveData()
        {
            IList<DispatchData> dispatchDatas = new List<DispatchData>();

            IList<DispatchData> deductredatas;

            // Only used rows with a non-empty code and name and a type other than the enum default
            // are saved. Unused rows are dropped instead of being stored as unused.
            var re = from r in OutputFlexData
                     where r.Used == true && !String.IsNullOrEmpty(r.Code) && !String.IsNullOrEmpty(r.Name) && r.Type != default(ComponentType)
                     select r;

            foreach (ProjOutputFlexData item in re)
            {
                // The abbreviation code is derived from the row name, and the sublist is carried
                // over from the row.
                DispatchData dispatchData = new DispatchData
                {
                    ComponentType = item.Type,
                    Code = item.Code,
                    Used = item.Used,
                    Backup = item.Backup,
                    MeasureUnit = new MeasureUnit
                    {
                        Name = item.Name,
                        AbbreviationCode = OutputVolumeTranslateServicecs.GetAbbreviationCode(item.Name),
                        SubList = item.SubList
                    }
                };
                // Bubble receives the readable rule and the record. The branches below then read
                // the record's ProjOutputCalcRule in Qd mode or ConvertedProjOutputCalcRule in De
                // mode as the hidden expression.
                OutputVolumeTranslateServicecs.Bubble(dispatchData.ComponentType, item.ExpressionReadableRule, dispatchData);

                if (IsQd)
                {
                    // Every row reaching this point passed the Used filter above, so each saved
                    // record gets a hidden expression and HideValue 1.
                    if (dispatchData.Used)
                    {
                        dispatchData.MeasureUnit.HideValRelExp = dispatchData.ProjOutputCalcRule;
                        dispatchData.MeasureUnit.HideValue = 1;
                    }
                    dispatchDatas.Add(dispatchData);
                }
                else
                {
                    if (dispatchData.Used)
                    {
                        dispatchData.MeasureUnit.HideValRelExp = dispatchData.ConvertedProjOutputCalcRule;
                        dispatchData.MeasureUnit.HideValue = 1;
                    }

                    dispatchDatas.Add(dispatchData);
                }

            }

            // When no row qualifies, nothing is sent to the service, no XML is written and no
            // message is shown.
            if (dispatchDatas.Count != 0)
            {
                // The XML file receives the list the service returns, not the list built here.
                deductredatas = OutputDataSevrice.SaveData(dispatchDatas);

                if (IsQd)
                {
                    ProOutputXmlWrite.DispatchDataSave2XmlFile(deductredatas);
                    MessageBox.Show("工程量清单计算式保存成功！");
                    // Only a Qd save sets this flag; a De save leaves it unchanged.
                    RefreshDeConversion = true;
                }
                else
                {
                    ProOutputXmlWrite.DispatchDataSave2XmlFile(deductredatas);

                    MessageBox.Show("工程量钢筋扣减计算式保存成功！");

                }

            }
        }

        #region  表达式查看器

        void ShowExpress(Window a)
        {
            a.ShowDialog();
        }

        #endregion

        #region 快速translate

        void ShowBasicTranslate(Window a)
        {
            // If the check fails, the dialog is not opened and an error message box is shown
            // instead.
            if (CanBasicTranslate())
            {
                a.Title = "基础转化";

                a.ShowDialog();
            }
            else
            {
                MessageBox.Show("属性错误！");
            }

        }

        #endregion

        /// <summary>
        /// 恢复数据
        /// </summary>
        void RecoverData()
        {

        }

        #region Public Utils Methods

        /// <summary>
        /// Returns false when any used row shares its code with an earlier row. Within each code
        /// group the first row is skipped, so order matters. For example, rows A(used), A(unused)
        /// pass, but A(unused), A(used) fail.
        /// </summary>
        public bool IsSatisfyCode()
        {

            var code = OutputFlexData.GroupBy(i =>
            {
                return i.Code;
            }).SelectMany(i =>
            {
                return i.Skip(1);
            }).Any(i =>
            {
                return i.Used;
            });
            return !code;
        }

        /// <summary>
        /// True when no used row has a null or empty name; unused rows with empty names are
        /// ignored.
        /// </summary>
        public bool IsSatisfyName()
        {
            return OutputFlexData.Where(i =>
                {
                    return i.Used && String.IsNullOrEmpty(i.Name);
                }).Count() == 0;
        }

        /// <summary>
        /// Flags a used row only when its name and code are both null or whitespace. A used row
        /// with name "" and code "x" still counts as complete.
        /// </summary>
        public bool IsCompeleteCreate()
        {
            var compelete = OutputFlexData.Where(i =>
            {
                return i.Used && String.IsNullOrWhiteSpace(i.Name) && String.IsNullOrWhiteSpace(i.Code);
            }).Any();

            return !compelete;

        }

        /// <summary>
        ///  获取工程量树形选择节点
        /// </summary>
        /// <returns></returns>
        public ProjectOutputTreeNode GetSelectedNode()
        {
            // The root returned comes from the tree for the current mode, but a null
            // OutputTreeData is always filled with the Qd tree. The chosen list must hold at least
            // one root, or the indexing throws.
            IList<ProjectOutputTreeNode> treeDataSource = IsQd ? QdTreeData : DeTreeData;

            if (OutputTreeData == null)
            {
                OutputTreeData = QdTreeData;

            }

            return treeDataSource[0];

        }

        /// <summary>
        ///  获取工程量树形节点的组成构件类型
        /// </summary>
        public ComponentType GetCurrentComponent(ProjectOutputTreeNode node)
        {

            // Walks down the first child at each level until it reaches a node marked IsSubNode or
            // a leaf. For example, root, then a child that is not a sub-node, then a grandchild
            // that is one, returns the grandchild's type. Each child is cast to
            // ProjectOutputTreeNode, which throws if it is some other type.
            while (node.IsSubNode != true)
            {
                if (node.Children.Count != 0)
                {
                    node = (ProjectOutputTreeNode)node.Children[0];
                    continue;
                }
                break;
            }
            return node.ComponentType;
        }

        /// <summary>
        /// Fails only when the duplicate-code check fails, so empty names on their own do not make
        /// it return false. The name check is used only to choose which error message to show.
        /// </summary>
        public bool ValidataCorrectness()
        {
            if (!IsSatisfyCode())
            {
                if (!IsSatisfyName())
                {
                    MessageBox.Show("存在编码或名称为空的数据行", "错误", MessageBoxButton.OK);
                }
                else
                {
                    MessageBox.Show("存在编码重复的数据行", "错误", MessageBoxButton.OK);
                }
                return false;
            }
            return true;
        }

        #endregion

        #endregion
    }
}
