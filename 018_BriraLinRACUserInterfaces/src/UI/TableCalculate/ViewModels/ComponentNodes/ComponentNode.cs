/*
 * Abstract tree-node view model that turns a selected profession attribute set (SelectedJmxz) into
 * sorted calculation parameters and property rows, and keeps a TableInstance in step with them for
 * quantity calculation. Setting SelectedJmxz reloads Parameters and then Properties.
 * CreateTableInstance binds the node to its root Layer, creates the TableInstance and seeds the
 * property rows. Each Count change then rebuilds the instance's parameter list. Executing
 * CountChangedCommand fills the identity fields, registers the instance on the layer if its
 * DataGuid is new, and copies the expression and component type. Parameters and
 * TableInstance.ParameterList share the same ComponentParameter objects.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Relation;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.TableCalculate.Models;
using BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Helper.Helper;
using System.Windows;
namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes
{
    /// <summary>
    /// 构件节点基类
    /// </summary>
    public abstract class ComponentNode : SelectableTreeNode
    {

        #region 服务及管理器

        /// <summary>
        /// 工程量数据服务
        /// </summary>
        protected ITableCalculateDataService TableCalculateDataService { get; set; }

        /// <summary>
        /// Revit模型管理器
        /// </summary>
        protected IRevitModelManager RevitModelManager { get; private set; }


        /// <summary>
        /// 构件组管理器
        /// </summary>
        protected IComponentGroupManager ComponentGroupManager { get; private set; }


        /// <summary>
        /// 工程量计算管理器
        /// </summary>
        protected ITableCalculationManager TableCalculationManager{ get; private set; }
        #endregion

        #region 属性

        /// <summary>
        /// 构件所在的文件夹名称
        /// </summary>
        public abstract string JitFolderName { get; }

        /// <summary>
        /// 构件类型
        /// </summary>
        public abstract ComponentType ComponentType { get; }

        /// <summary>
        /// 楼层ID
        /// </summary>
        public Guid LayerId { get; set; }


        /// <summary>
        /// 工程量实例
        /// </summary>
        public TableInstance TableInstance { get; private set; }

        /// <summary>
        /// 子节点的名称前缀（子构件名称=“名称前缀”+“流水编号”）
        /// </summary>
        public virtual string NameGenPrefix
        {
            // Empty in the base class; subclasses override it to give child names a prefix.
            get { return string.Empty; }
        }

        /// <summary>
        /// 构件节点的构件专业属性所对应允许状态集合，如：墙-(清单，定额)柱-(清单)。
        /// </summary>
        public virtual IList<ComponentJmxz> ComponentJmxzList
        {
            // The base class returns a fresh empty list on each read, so adding to the result
            // changes nothing held by the node.
            get { return new List<ComponentJmxz>(); }
        }

        /// <summary>
        /// 实际计算时所采用的专业属性
        /// </summary>
        public ComponentJmxz SelectedJmxz
        {
            get
            {
                return selectedJmxz;
            }
            set 
            {
                // The field is stored before the loaders run because both read SelectedJmxz; the
                // value must be non-null, since each loader dereferences it.
                selectedJmxz = value;
                // Parameters are loaded before Properties; CreateTableInstance and
                // UpdateTableInstanceData later pair the two by name.
                LoadParameters();
                LoadProperties();
            }
        }

        /// <summary>
        /// 构件数量
        /// </summary>
        public int Count
        {
            get { return count; }
            set
            {
                // The rebuild below runs on every assignment, whatever SetProperty does, so
                // TableInstance must already exist (via CreateTableInstance) before Count is
                // assigned.
                SetProperty(ref count, value);
                //更新工程量实例
                UpdateTableInstanceData();
            }
        }

        /// <summary>
        /// 构件所拥有计算参数
        /// </summary>
        public ObservableCollection<ComponentParameter> Parameters
        {
            get { return parameters; }
            private set
            {
                SetProperty(ref parameters, value);
            }
        }

        /// <summary>
        /// 构件所拥有的计算属性
        /// </summary>
        public ObservableCollection<PropertyResultViewModel> Properties
        {
            get { return properties; }
            private set
            {
                SetProperty(ref properties, value);
            }
        }

       /// <summary>
        /// 加载属性
       /// </summary>
        private void LoadProperties()
        {
            //属性
            var autoCalcProperties = SelectedJmxz.AutoCalcPropertiesTemp as List<ProfessionProperty>;
            // The cast yields null when AutoCalcPropertiesTemp is not a List<ProfessionProperty>;
            // Properties then keeps its previous collection.
            if (autoCalcProperties != null)
            {
                // Sorts the source list in place, so the new order also persists on SelectedJmxz;
                // e.g. order codes 3, 1, 2 become 1, 2, 3.
                autoCalcProperties.Sort((p1, p2) => p1.OrderCode.CompareTo(p2.OrderCode));

                // Only properties flagged IsInputElementPara become rows; DefaultValue's text is
                // passed twice to the constructor, and the source property is kept in
                // AutoCalcProperty for later name matching.
                var results = (from p in autoCalcProperties
                               where p.IsInputElementPara
                               select new PropertyResultViewModel(p.Name, p.DefaultValue.ToString(), p.ValueType, p.IsEditable, p.WhoDecide, p.DefaultValue.ToString()) { AutoCalcProperty = p }).ToList();

                Properties = new ObservableCollection<PropertyResultViewModel>(results);
            }
        }

       /// <summary>
        /// 加载计算参数集合
       /// </summary>
        private void LoadParameters()
        {
            // The cast yields null when CalcParametersTemp is not an
            // ObservableCollection<ComponentParameter>; Parameters is then null, and the later
            // loops skip it.
            Parameters = SelectedJmxz.CalcParametersTemp as ObservableCollection<ComponentParameter>;
            if (Parameters != null)
            {
                // Replaces the source collection with a sorted copy, but the ComponentParameter
                // objects are still shared with it; ParameterCode is a string, so the order is
                // textual, e.g. "10" comes before "2".
                Parameters = new ObservableCollection<ComponentParameter>(Parameters.OrderBy(p => p.ParameterCode));
            }
        }

        /// <summary>
        /// 数量加减按钮命令
        /// </summary>
        /// <value>The count changed command.</value>
        public ICommand CountChangedCommand
        {
            get;
           private set;
        }

        /// <summary>
        /// 构件的名称
        /// </summary>
        /// <value>The name.</value>
        public string ComponentName
        {
            get;
            set;
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentNode" /> class.
        /// </summary>
        public ComponentNode()
        {
           // Services are resolved once per node at construction; the data service comes from
           // ServiceLocator.Current and the three managers from ServicesProvider.Current.
           TableCalculateDataService = ServiceLocator.ServiceLocator.Current.GetInstance<ITableCalculateDataService>();

           RevitModelManager= ServiceLocator.ServicesProvider.Current.GetInstance<IRevitModelManager>();

           ComponentGroupManager = ServiceLocator.ServicesProvider.Current.GetInstance<IComponentGroupManager>();

           TableCalculationManager= ServiceLocator.ServicesProvider.Current.GetInstance<ITableCalculationManager>();

           // The command can execute only while Count is above zero; its parameter is ignored.
           CountChangedCommand = new DelegateCommand<object>(p => this.OnCountChangeCommand(),p =>this.Count>0);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 调整中构件数目命令
        /// </summary>
        private void OnCountChangeCommand()
        {
              // Requires CreateTableInstance and SelectedJmxz to have been set; the identity
              // fields are rewritten on every execution.
              TableInstance.DataGuid = this.Guid;
              TableInstance.Name = Path;
              // MethodOfCalc holds the hash code of the selected attribute set's Guid, not the
              // Guid itself, so different Guids can give the same value.
              TableInstance.MethodOfCalc = (int)this.SelectedJmxz.Guid.GetHashCode();
              TableInstance.TableCmdIndex = 0;
              TableInstance.Count = this.Count;

              var session = GlobalParams.GlobalState.Session;
              // Finds the layer by the LayerId that CreateTableInstance set.
              var layer = session.GetObj<BSystemLayer>(LayerId);
              //工程量表的ID：默认与构件Id值一致
              TableInstance.Guid = Guid;
              TableInstance.LayerId = LayerId;


              // The duplicate check compares DataGuid (the node's Guid) against CalcInstance only;
              // when a match exists, nothing is added and the existing entry is left as it is.
              var instance = layer.CalcInstance.FirstOrDefault(p => p.DataGuid == TableInstance.DataGuid);
              if (instance == null)
              {

                  // A new instance is added to both SingleCalcInstance and CalcInstance.
                  layer.SingleCalcInstance.Add(TableInstance);
                  layer.CalcInstance.Add(TableInstance);


              }

              // Expression and type are copied after registration; the layer lists hold this same
              // object, so the registered entry sees these values.
              this.CompleteTableInstanceData();
        }


        /// <summary>
        /// 创建工程量实例
        /// </summary>
        internal void CreateTableInstance()
        {
            // Root must be a Layer; otherwise the as-cast gives null and the next line throws.
            var modelLayer = Root as Layer;
            this.LayerId = modelLayer.Guid;

            // Each call replaces TableInstance with a fresh one, which drops any parameter list
            // built earlier.
            this.TableInstance = new TableInstance();

            #region 设置默认计算参数值

            // Properties must be loaded (via SelectedJmxz) whenever Parameters is non-null,
            // because the lookup below reads it.
            if (Parameters != null)
            {
                foreach (var param in Parameters)
                {
                    // Pairs each parameter with the property row of the same name; unmatched
                    // parameters and rows without a WhoDecide value are left untouched.
                    var prop = Properties.FirstOrDefault(p => p.AutoCalcProperty.Name == param.Name);
                    if (prop != null)
                    {
                        //需要决定是否可以修改计算参数值
                        if (prop.AutoCalcProperty.WhoDecide.HasValue)
                        {
                            WhoDecideFlag whoDecide = prop.AutoCalcProperty.WhoDecide.Value;
                            // Each handled case copies the computed result into the row's
                            // ParameterValue, and only editability differs: UserDefine and
                            // CustomDefine stay editable, the two read-from-source flags become
                            // read-only, and any other flag changes nothing.
                            switch (whoDecide)
                            {
                                case WhoDecideFlag.UserDefine://用户自定义，不做控制
                                    prop.ParameterValue = prop.AutoCalcPropertyResult;
                                    prop.IsEnableModified = true;
                                    break;
                                case WhoDecideFlag.CustomDefine://用户自定义参数乘数
                                     prop.ParameterValue = prop.AutoCalcPropertyResult;
                                     prop.IsEnableModified = true;
                                    break;
                                case WhoDecideFlag.OnlyReadFromGbxmb://计算参数值从国标项目表中读取,设置为只读
                                    prop.ParameterValue = prop.AutoCalcPropertyResult;
                                    prop.IsEnableModified = false;
                                    break;
                                case WhoDecideFlag.OnlyReadFromJcsjkFirst://计算参数值从基础数据库获得，设置为只读
                                    prop.ParameterValue = prop.AutoCalcPropertyResult;
                                    prop.IsEnableModified = false;
                                    break;
                                default:                                    
                                    break;
                            }
                        }
                    }
                    // Every parameter is added whether or not a row matched, unlike
                    // UpdateTableInstanceData, which leaves out unmatched ones.
                    TableInstance.ParameterList.Add(param);
                }
            }


            #endregion
        }


        /// <summary>
        /// 更新 工程量实例的不变数据：
        /// 1.装配计算参数值
        /// </summary>
        private void UpdateTableInstanceData()
        {
            // The list is rebuilt from scratch on each Count change, so entries do not accumulate.
            TableInstance.ParameterList.Clear();

            if (Parameters != null)
            {
                foreach (var parm in Parameters)
                {
                    var prop = Properties.FirstOrDefault(p => p.AutoCalcProperty.Name == parm.Name);
                    // A parameter with no property row of the same name is not added to the list.
                    if(prop!=null)
                    {
                        if (prop.AutoCalcProperty.WhoDecide.HasValue)
                        {
                            // With a flag set, each flag other than UserDefine adds the parameter
                            // unchanged; for UserDefine, a row result of "2.5" makes
                            // parm.ParameterValue "2.5" before the parameter is added.
                            if (prop.AutoCalcProperty.WhoDecide.Value != WhoDecideFlag.UserDefine)
                            {
                                TableInstance.ParameterList.Add(parm);
                            }
                            //如果为自定义取值，那么则需要从继续CustomParams属性中查找出计算后的值来作为参数值
                            if (prop.AutoCalcProperty.WhoDecide.Value == WhoDecideFlag.UserDefine)
                            {
                                // The calculated value is the result of the property row of the
                                // same name, as CreateTableInstance sets it.
                                var customParam = Properties.FirstOrDefault(p => p.AutoCalcProperty.Name == parm.Name);
                                if (customParam != null)
                                {
                                    parm.ParameterValue = customParam.AutoCalcPropertyResult;
                                }
                                // UserDefine parameters are passed on here; those with other
                                // flags are added above.
                                TableInstance.ParameterList.Add(parm);


                            }

                        }
                        else
                        {
                            // Rows without a WhoDecide flag pass the parameter through unchanged.
                            TableInstance.ParameterList.Add(parm);
                        }
                        
                    }
            
                }
            }

            #region 增加"构件名称"和"数量"计算参数

            //如果包含构件名称参数名属性
            var nameGenParameter = TableInstance.ParameterList.FirstOrDefault(p => p.ParameterCode == ConstGuid.NameGenParameter.ToString());
            // ParameterList holds the same objects as Parameters, so the name and count values
            // written here also change the node's Parameters entries.
            if (nameGenParameter != null)
            {
                // Uses the node's Name, not ComponentName.
                nameGenParameter.ParameterValue = Name;
            }
            //如果包含"构件个数"参数属性
            var countParameter = TableInstance.ParameterList.FirstOrDefault(p => p.ParameterCode == ConstGuid.CountParameter.ToString());
            if (countParameter != null)
            {
                // Count is stored as text; e.g. a Count of 3 gives "3".
                countParameter.ParameterValue = Count.ToString();
            }

            #endregion
        }


        /// <summary>
        /// Copies the selected attribute set's expression and the component type, as an int, into
        /// TableInstance; both SelectedJmxz and TableInstance must be non-null.
        /// </summary>
        private void CompleteTableInstanceData()
        {
            //表达式
            TableInstance.CalcExpression = SelectedJmxz.CalcExpression;

            //构件类型
            TableInstance.Type = (int)ComponentType;
        }
        #endregion
        #region 变量

        private int count;
        private ObservableCollection<ComponentParameter> parameters;
        private ObservableCollection<PropertyResultViewModel> properties;
        private ComponentJmxz selectedJmxz = null;

        #endregion
    }
}
