/*
 * Backs a dialog that edits one ComponentNode's table-calculation settings: its name, parameter
 * order, detail item, layer and graphic parameter. Most properties read and write the node
 * directly, so edits change the caller's node as they are made. Initialize must run before any
 * binding reads ComponentName, ComponentType, ParameterOrder or SelectedIndex, because those
 * dereference the node field. The confirm command may drop one parameter from the node and then
 * sets DialogResult to true, which closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Common.GraphicParameter;
using BriraLin.RAC.UserInterfaces.UI.TableCalculate.Models;
using BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes;
using C1.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.DB.Component.Types;
using Omu.ValueInjecter;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels
{
    /// <summary>
    /// With MEF, NonShared gives every import its own instance, so each dialog starts from fresh
    /// state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TableParameterInputViewModel : NotificationObject
    {
        private readonly IRevitModelManager _revitModelManager;
        /// <summary>
        /// Stays null until confirm sets it to true.
        /// </summary>
        private bool? _dialogResult;
        private ComponentNode _componentNode;
        private ITableCalculateDataService _tableCalculateDataService;
        private ComponentJmxz _componentJmxz;
        private IList<Layer> _layers;
        private Guid _polygonLayerId;
        private string _jitPath;
        private GraphicParameterItem _itemGraphicParameter;
        /// <summary>
        /// Holds the last SelectedIndex value, even when no parameter was checked to move.
        /// </summary>
        private int _parameterOrder;
        private ObservableCollection<ParameterViewModel> _parameter;
        private ICommand _confirmCommand;
        private ICommand _jitLoadedCommand;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;

                RaisePropertyChanged(() => (DialogResult));
            }
        }

        private ITableCalculateDataService TableCalculateDataService
        {
            get { return _tableCalculateDataService; }
            set
            {
                _tableCalculateDataService = value;

                RaisePropertyChanged(() => (TableCalculateDataService));
            }
        }

        public string ComponentName
        {
            get { return _componentNode.ComponentName; }

            set
            {
                // Null or unchanged names are ignored, so setting the same name raises no change
                // notification.
                if (value != null && _componentNode.ComponentName != value)
                {
                    _componentNode.ComponentName = value;
                    RaisePropertyChanged(() => (ComponentName));
                }
            }
        }

        /// <summary>
        /// 构件类型的源明细项集合显示在Grid上（例如:楼梯明细数据源显示为：梯井明细、楼梯中段明细和平台数据明细 三个数据项）
        /// </summary>
        public virtual IList<ComponentJmxz> ComponentJmxzList
        {
            get
            {
                // This is read again on every access and returns new objects, not the service's
                // own items. A null result from the service gives an empty collection.
                var jmxzList = _tableCalculateDataService.GetComponentJmxzList(this.ComponentType);
                var result = new ObservableCollection<ComponentJmxz>();
                ComponentJmxz jmxz;
                if(jmxzList != null)
                {
                    foreach(var item in jmxzList)
                    {
                        jmxz = new ComponentJmxz();
                        // ValueInjecter copies matching properties from the service item into the
                        // new instance.
                        jmxz.InjectFrom(item);
                        result.Add(jmxz);
                    }
                }
                
                return result;

           }
        }

        public ComponentType ComponentType
        {
            get
            {
                return _componentNode.ComponentType;
            }
        }

        public ComponentJmxz SelectedJmxz
        {
            get { return _componentJmxz; }
            set
            {
                _componentJmxz = value;

                RaisePropertyChanged(() => (SelectedJmxz));
            }
        }

        public IList<Layer> LayerList
        {
            get { return _layers; }
            private set
            {
                _layers = value;
                RaisePropertyChanged(() => (LayerList));
            }
        }

        public Guid SelectedLayerId
        {
            get { return _polygonLayerId; }
            set
            {
                _polygonLayerId = value;
                RaisePropertyChanged(() => (SelectedLayerId));
            }
        }

        public string JitPath
        {
            get { return _jitPath; }
        }

        public string ParameterOrder
        {
            get { return _componentNode.ParameterOrder; }

            set
            {
                // Assigning a new order string re-sorts the node's parameters at once, so the grid
                // order follows the text.
                if (_componentNode.ParameterOrder != value)
                {
                    _componentNode.ParameterOrder = value;
                    _componentNode.SortByParameterOrder();
                    RaisePropertyChanged(() => (ParameterOrder));
                }
            }
        }

        public GraphicParameterItem SelectedGraphicParameter
        {
            get { return _itemGraphicParameter; }
            set
            {
                _itemGraphicParameter = value;
                RaisePropertyChanged(() => (SelectedGraphicParameter));
            }
        }

        public int SelectedIndex
        {
            get { return _parameterOrder; }
            set
            {
                // Only an actual change acts. If a parameter is checked, it moves to the new
                // position and the list is re-sorted. For example, with "A" checked, setting 2
                // calls ModifyParameterIndex("A", 2) and then sorts. Parameters is re-raised so
                // the grid refreshes.
                if (value != _parameterOrder)
                {
                    _parameterOrder = value;
                    if (SelectedParameter != null)
                    {
                        _componentNode.ModifyParameterIndex(SelectedParameter.Name, value);
                        _componentNode.SortByParameterOrder();
                        RaisePropertyChanged(() => (Parameters));
                    }
                }
            }
        }
        
        private ParameterViewModel SelectedParameter
        {
            get
            {
                // SingleOrDefault returns null when no parameter is checked and throws
                // InvalidOperationException when more than one is checked.
                return _componentNode.Parameters.SingleOrDefault(p => p.IsChecked == true);
            }
        }

        public ObservableCollection<ParameterViewModel> Parameters
        {
            get
            {
                return _parameter;
            }
            private set
            {
                _parameter = value;
                RaisePropertyChanged(() => (Parameters));
            }
        }

        /// <summary>
        /// 确认按钮单击事件
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand;
            }
            private set
            {
                _confirmCommand = value;
            }
        }

        /// <summary>
        /// 确认是否可以对图元参数进行赋值
        /// </summary>
        private void DoConfirmCommand()
        {
            // When the node's parameter count differs from its Capacity, only the last parameter
            // named "考虑槽口" is removed. Any earlier duplicates stay. The dialog result is set to
            // true whether or not anything was removed.
            if (_componentNode.Capacity!=_componentNode.Parameters.Count())
            {
                var ob = _componentNode.Parameters.ToList().FindLast(p => p.Name == "考虑槽口");
                if (ob != null)
                {
                    // Removes the item from the same collection the grid is bound to, because
                    // Initialize assigned the node's own list to Parameters.
                    _componentNode.Parameters.Remove(ob);
                }
            }            
            DialogResult = true;
        }

   
        /// <summary>
        /// 加载Jit
        /// </summary>
        public ICommand JitLoadedCommand
        {
            get
            {
                return _jitLoadedCommand;
            }
            private set
            {
                _jitLoadedCommand = value;
            }
        }

        /// <summary>
        /// 加载Jit价值文件
        /// </summary>
        private void DoJitLoadedCommand()
        {
        }

        /// <summary>
        /// MEF calls this constructor and supplies the model manager. The commands are built
        /// without a can-execute check, so they are always enabled.
        /// </summary>
        [ImportingConstructor]
        public TableParameterInputViewModel(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;

            ConfirmCommand = new DelegateCommand(DoConfirmCommand);
            JitLoadedCommand = new DelegateCommand(DoJitLoadedCommand);

        }

        /// <summary>
        /// Order matters here: the node must be stored first, because the notifications that follow
        /// make bindings read properties that go through it.
        /// </summary>
        public void Initialize(ComponentNode componentNode)
        {
            _componentNode = componentNode;

            RaisePropertyChanged(() => (ComponentName));

            RaisePropertyChanged(() => (ComponentJmxzList));

            RaisePropertyChanged(() => (ComponentType));

            // Only layers of the active model whose profession matches the node's profession are
            // offered. A node whose LayerId is not among them still keeps it as SelectedLayerId.
            LayerList = _revitModelManager.VWActiveRevitModel.ProjectData.Layers.Where(layer => layer.ProfessionType == componentNode.Profession).ToList();

            RaisePropertyChanged(() => (LayerList));

            SelectedLayerId = componentNode.LayerId;

            RaisePropertyChanged(() => (SelectedLayerId));

            SelectedJmxz = componentNode.ComponentJmxz;

            RaisePropertyChanged(() => (SelectedJmxz));

            // The node's graphic parameter is copied into this view model's own field. Changing
            // the selection afterwards does not write back to the node.
            SelectedGraphicParameter = componentNode.GraphicParameterItem;

            RaisePropertyChanged(() => (SelectedGraphicParameter));

            // The node's collection is used directly rather than copied, so checks, re-sorting and
            // removals act on the node itself.
            Parameters = componentNode.Parameters;
        }

    }
}
