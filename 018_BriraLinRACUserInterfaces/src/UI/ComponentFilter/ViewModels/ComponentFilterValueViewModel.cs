/*
 * Supplies the candidate values for one filter condition and moves the values the user picks into
 * that condition. InitBimData (component properties) or InitRevitData (element parameters) runs
 * first: it stores the chosen property or parameter and fills either a single-value list or a
 * min/max list. Those values come either from instances that GetInstances narrows down or from the
 * selection passed in. The add and double-click commands then write into the property item stored
 * by InitBimData. Single picks go into its Values as their DataContext, and a range pick becomes
 * one TValue labelled "min~max" after unit conversion. The class is exported as one shared MEF
 * instance, so every view that imports it sees the state left by the most recent Init call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.RevitModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using RevitAPI = Autodesk.Revit.DB;
using RevitAPIUI = Autodesk.Revit.UI;
using RevitElem=BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Controls;
using System.Windows;
using BriraLin.RAC.Core.Constants;
using BriraLin.RAC.Core.DB.Component.Instances.Trusses;
using BriraLin.RAC.Core.DB.Component.Instances.Railings;
using BriraLin.RAC.Core.DB.Component.Instances.Floors;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ComponentFilterValueViewModel :NotificationObject
    {
        #region 变量
        /// <summary>
        /// Also exposes the Revit application, and whether that is null decides which unit
        /// conversion AddCommandExcute uses.
        /// </summary>
        private IRevitModelManager revitmodelmanager;
        /// <summary>
        /// Its ComponentClasses list is read by GetInstances: the first entry with IsSelected set
        /// decides which extra per-class filter applies.
        /// </summary>
        private ComponentFilterConditionViewModel componentFilterCondition;
        /// <summary>
        /// Converts range bounds back from display units before they are stored in a range value.
        /// </summary>
        private UnitDisplayConverter unitConverter;
        private ComponentClass selectedCompClass;
        /// <summary>
        /// The property item that receives picked values; set by InitBimData and dereferenced by
        /// the add and double-click commands, so InitBimData must run before either command.
        /// </summary>
        private PropertyItemShow selectedProItem;
        private FamilyItem selectedFamilyItem;
        private ParamaterItem selectedParaItem;
        private IList<ValueItem> values;//值的列表
        private int valueTabControlSelectedIndex;//0-单值tabitem 1-范围值tabitem
        //单值
        private IList<ValueItem> valueSource;
        //最小值
        private IList<ValueItem> minValueSource;
        /// <summary>
        /// Chosen lower bound; AddCommandExcute treats it as open when it is null, labelled Unknown
        /// or has empty text.
        /// </summary>
        private ValueItem selectedMinValue;
        //最大值
        private IList<ValueItem> maxValueSource;
        private ValueItem selectedMaxValue;
        /// <summary>
        /// Entry last selected in the value list, used by the double-click command.
        /// </summary>
        private ValueItem selectedItem;
        //命令
        private DelegateCommand addCommand;
        /// <summary>
        /// Takes the ListBox as its parameter so the click handler can set that control's
        /// ItemsSource directly.
        /// </summary>
        private DelegateCommand<ListBox> mouseClickCommand;
        private DelegateCommand doubleClickCommand;

        #endregion
        /// <summary>
        /// MEF supplies both dependencies; the three commands and the converter are created here,
        /// before any binding can read them.
        /// </summary>
        [ImportingConstructor]
        public ComponentFilterValueViewModel( IRevitModelManager revitModelManager,ComponentFilterConditionViewModel componentFilterCondition)
        {   
            this.RevitModelManager = revitModelManager;
            this.componentFilterCondition = componentFilterCondition;
            this.AddCommand = new DelegateCommand(AddCommandExcute);
            this.MouseClickCommand = new DelegateCommand<ListBox>(MouseClickCommandExcute);
            this.DoubleClickCommand = new DelegateCommand(DoubleClickCommandExcute);
            unitConverter = new UnitDisplayConverter();
        }

        public IRevitModelManager RevitModelManager
        {
            get { return revitmodelmanager; }
            private set
            {
                revitmodelmanager = value;
                this.RaisePropertyChanged("RevitModelManager");
            }
        }

        public ComponentFilterConditionViewModel ComponentFilterCondition
        {
            get { return componentFilterCondition; }
            private set
            {
                componentFilterCondition = value;
                this.RaisePropertyChanged("ComponentFilterCondition");
            }
        }

        //0-单值tabitem 1-范围值tabitem
        public int ValueTabControlSelectedIndex
        {
            get { return valueTabControlSelectedIndex; }
            set
            {
                valueTabControlSelectedIndex = value;
                this.RaisePropertyChanged("ValueTabControlSelectedIndex");
            }
        }

        //值的列表
        public IList<ValueItem> Values
        {
            get
            {
                return values;
            }
            // Code that removes entries assigns a new list through this setter instead of editing
            // the old one, so the view is notified.
            set
            {
                values = value;
                this.RaisePropertyChanged("Values");
            }
        }
        //最小值：
        public IList<ValueItem> MinValues
        {
            get
            {
                return minValueSource;
            }
            set
            {
                // InitBimData and InitRevitData give MinValues and MaxValues the same list
                // instance, so both pickers show identical entries.
                minValueSource = value;
                this.RaisePropertyChanged("MinValues");
            }
        }
        public ValueItem SelectedMinValue
        {
            get
            {
                return selectedMinValue;
            }
            set
            {
                selectedMinValue = value;
                this.RaisePropertyChanged("SelectedMinValue");
            }
        }
        //最大值：
        public IList<ValueItem> MaxValues
        {
            get
            {
                return maxValueSource;
            }
            set
            {
                maxValueSource = value;
                this.RaisePropertyChanged("MaxValues");
            }
        }
        public ValueItem SelectedMaxValue
        {
            get
            {
                return selectedMaxValue;
            }
            set
            {
                selectedMaxValue = value;
                this.RaisePropertyChanged("SelectedMaxValue");
            }
        }
        //当前选择的值
        public ValueItem SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
            }
        }
        //添加命令
        public DelegateCommand AddCommand
        {
            get { return addCommand; }
            set
            {
                // No change notification is raised, so a command replaced after binding would not
                // reach the view.
                addCommand = value;
            }
        }

        public DelegateCommand<ListBox> MouseClickCommand
        {
            get
            {
              return mouseClickCommand;
            }
            set
            {
                mouseClickCommand = value;
            }
        }

        public DelegateCommand DoubleClickCommand
        {
            get { return doubleClickCommand; }
            set { doubleClickCommand = value; }
        }

        /// <summary>
        /// 添加命令
        /// 1.获取属性
        /// 2.获取两个属性的共同值
        /// </summary>
        public void AddCommandExcute()
        {

            // Checked entries are gathered here; valueItems drives their removal from the list and
            // selectedItems the single-value add.
            var valueItems =new List<ValueItem>();
            var selectedItems = new List<ValueItem>();
            var selectedMins = new List<ValueItem>();
            var selectedMaxs = new List<ValueItem>();
            // With Values null nothing happens at all, so range mode also needs a non-null Values
            // even though it does not read it.
            if (Values != null)
            {
                foreach (ValueItem valueItem in Values)
                {
                    if (valueItem.IsCheck)
                    {
                        valueItems.Add(valueItem);
                        selectedItems.Add(valueItem);
                        selectedMins.Add(valueItem);
                        selectedMaxs.Add(valueItem);
                        valueItem.IsCheck = false;
                    }
                }
                // Rebuilds the list without the picked entries and assigns it through the
                // property; checking 2 of 5 entries leaves 3.
                Values = Values.Except(valueItems).ToList();
                if (valueTabControlSelectedIndex == 0)
                {
                    // A List<ReqValue> is not a List<object>, so a range list left here earlier is
                    // replaced by an empty list before single values are added.
                    selectedProItem.Values = (selectedProItem.Values is List<object>) ? selectedProItem.Values : new List<object>();
                    selectedItems.ForEach(x =>
                    {
                        // The placeholder entry has already been removed from the list with the
                        // other checked entries; nothing is added to the condition for it.
                        if (x.Item == "(no value)")
                        {
                            return;
                        }
                        // The condition stores the entry's DataContext, not its label; for real
                        // values this is a TValue.
                        selectedProItem.Values.Add(x.DataContext);
                    });
                }
                else
                {
                    // Range mode assumes Values already holds a list whose elements are
                    // all ReqValue. A null Values or any other element type throws here.
                    List<ReqValue> reqValues = ((System.Collections.IEnumerable)selectedProItem.Values).Cast<ReqValue>().ToList();
                    // The fields are set directly, so no change notification fires until the
                    // bounds are reset below.
                    selectedMinValue = SelectedMinValue == null || SelectedMinValue.Item == "Unknown" || string.IsNullOrEmpty(SelectedMinValue.Item) ? null : SelectedMinValue;
                    selectedMaxValue = SelectedMaxValue == null || SelectedMaxValue.Item == "Unknown" || string.IsNullOrEmpty(SelectedMaxValue.Item) ? null : SelectedMaxValue;
                    // Without a Revit application the two-argument ConvertBack is used, otherwise
                    // the overload taking true; either way the chosen ValueItem's Value is
                    // overwritten in place with the converted number.
                    if (this.revitmodelmanager.RevitApplication == null)
                    {
                        if (selectedMinValue != null)
                            selectedMinValue.Value = (double)unitConverter.ConvertBack(selectedMinValue.Value, this.selectedProItem.IType);
                        if (selectedMaxValue != null)
                            selectedMaxValue.Value = (double)unitConverter.ConvertBack(selectedMaxValue.Value, this.selectedProItem.IType);
                    }
                    else
                    {
                        if (selectedMinValue != null)
                            selectedMinValue.Value = (double)unitConverter.ConvertBack(selectedMinValue.Value, this.selectedProItem.IType, true);
                        if (selectedMaxValue != null)
                            selectedMaxValue.Value = (double)unitConverter.ConvertBack(selectedMaxValue.Value, this.selectedProItem.IType, true);
                    }
                    #region 添加值
                    // The label joins the two bound texts: a lower bound "10" with no upper bound
                    // gives "10~Unknown", and the missing side passes null as its number.
                    TValue item = new TValue(string.Format("{0}~{1}", selectedMinValue != null ? selectedMinValue.Item : "Unknown", selectedMaxValue != null ? selectedMaxValue.Item : "Unknown"),
                        selectedMinValue != null ? selectedMinValue.Value : null,
                        selectedMaxValue != null ? selectedMaxValue.Value : null);
                    // The new TValue is appended to the existing ReqValue list, so each range adds
                    // to earlier ranges rather than replacing them.
                    reqValues.Add(item);
                    #endregion
                    selectedProItem.Values = reqValues;
                    // ValuesShow holds the same entries cast with as, so any ReqValue that is not
                    // a TValue shows as null.
                    selectedProItem.ValuesShow = reqValues.Select(m => m as TValue).ToList();
                    // Both range lists and bounds are cleared, so the pickers stay empty until an
                    // Init method fills them again.
                    this.MinValues = null;
                    this.MaxValues = null;
                    this.SelectedMinValue = null;
                    this.SelectedMaxValue = null;
                }
            }
        }
        //单击命令
        public void MouseClickCommandExcute(ListBox listbox)
        {
            // The Where is deferred but bound to the list Values holds now: the ListBox re-reads
            // checked flags on each enumeration, yet a later replacement of Values is not seen. A
            // null Values throws here.
            listbox.ItemsSource = Values.Where(m=>m.IsCheck==true);
        }
        //双击命令
        public void DoubleClickCommandExcute()
        {
            // Does nothing when no entry is selected.
            if (SelectedItem != null)
            {
                // Same rule as the add command: anything other than a List<object>, such as a
                // range list, is replaced by an empty list.
                selectedProItem.Values = (selectedProItem.Values is List<object>) ? selectedProItem.Values : new List<object>();
                    // The placeholder returns before removal, so unlike in the add command it
                    // stays in the list.
                    if (SelectedItem.Item == "(no value)")
                    {
                        return;
                    }
                    selectedProItem.Values.Add(SelectedItem.DataContext);
                    // Removes just this entry by building a new list and assigning it through the
                    // property.
                    this.Values = this.Values.Except(new List<ValueItem>() { selectedItem }).ToList();
            }
        }
        /// <summary>
        /// 初始化数据
        ///根据传入的构件类型和属性名称得到对应的值
        ///需要注意:连接的构件不能选择全部
        ///如果是空值就填写空值
        /// </summary>
        /// <param name="compClass">构件的类型</param>
        /// <param name="selectedProItem">属性项</param>
        /// <param name="compLayers">传递进来的层，当用户选择条件自身的时候使用</param>
        public void InitBimData(ComponentClass compClass,PropertyItemShow selectedProItem,IList<Layer> compLayers,bool isUnLock,IList<ModelInstance> selectedModelInstances)
        {
            // Both are kept for the commands, which act on this property item after the user picks
            // values.
            this.selectedCompClass = compClass;
            this.selectedProItem = selectedProItem;
            //值：范围(过滤条件)
            if (selectedProItem.IsRange)
            {
                // The Double branch parses each value with double.Parse, so a fractional text
                // such as "2.5" is kept as it is.
                if (selectedProItem.IType == InterfaceType.Double)//double值：最大值最小值
                {
                    // Every range list starts with three fixed entries: Unknown with no number,
                    // which AddCommandExcute treats as an open bound, then the entries holding
                    // double.MaxValue and double.MinValue.
                    var valueSource = new List<ValueItem>();
                    valueSource.Add(new ValueItem()
                    {
                        Item = "Unknown",
                    });
                    valueSource.Add(new ValueItem()
                    {
                        Item = "无穷",
                        Value = double.MaxValue
                    });
                    valueSource.Add(new ValueItem()
                    {
                        Item = "负无穷",
                        Value = double.MinValue
                    });

                    // When unlocked, values come from all matching instances in the given layers;
                    // otherwise only from the instances passed in as selected.
                    if (isUnLock)
                    {
                        //调用方法获取所有的值
                        var selectModelInstances = from ins in GetInstances(compLayers, compClass)
                                                   where
                                                   ins.GetPropertyInstance(selectedProItem.InstanceProperty)["ByComponentType"].Values.Count > 0
                                                   select ins;
                        //数据值的拆分
                        var numericValues = from ins in selectModelInstances
                                        from pro in ins.GetPropertyInstance(selectedProItem.InstanceProperty)["ByComponentType"].Values
                                        select double.Parse(pro.ToString());//转化为数值

                        // Values are de-duplicated and sorted ascending. For each value, every
                        // number from GetChairAndDivide that is smaller and divides it evenly gets
                        // an entry before the value itself: value 12 with numbers 5 and 4 adds an
                        // entry for 4 (12 % 5 is 2, 12 % 4 is 0), then 12. A number dividing
                        // several values is added once per value.
                        numericValues.Distinct().OrderBy(m => m).ToList().ForEach(
                          item =>
                          {
                              //加入过滤条件，根据selectedProItem.Text
                              foreach (var divisor in this.GetChairAndDivide(selectedProItem.Text))
                              {
                                  if (item > divisor)
                                  {
                                      if (item % divisor == 0)
                                      {
                                          valueSource.Add(new ValueItem()
                                          {
                                              Item = string.Format("整除{0}", divisor.ToString()),
                                              Value = divisor
                                          });
                                      }
                                  }
                              }
                              // Only value entries carry a DataContext; divisor entries and the
                              // fixed entries do not.
                              valueSource.Add(new ValueItem()
                              {
                                  Item = item.ToString(),
                                  Value = item,
                                  DataContext= new TValue(item.ToString(), item)
                              });
                          }
                          );
                    }
                    else {
                        // Selected instances are grouped by the text of the property value. That
                        // text must parse as a number, or double.Parse throws.
                        var selectedModelInstancesGroup = from i in selectedModelInstances 
                                                          group i by new
                                                          {
                                                              // Grouping by the value text gives one entry for all
                                                              // instances that share a value.
                                                              Name = i.GetPropertyInstance(selectedProItem.InstanceProperty)["ByComponentType"].ValueAsObject(true).ToString()
                                                          } into g
                                                          select new
                                                          {
                                                              Name=g.Key.Name,
                                                              Value=double.Parse(g.Key.Name)
                                                          };
                        //加入数据条件，根据selectedProItem.Text
                        var orderedGroups = selectedModelInstancesGroup.Distinct().OrderBy(m => m.Name);
                        foreach (var valueGroup in orderedGroups)
                        {
                            foreach (var divisor in this.GetChairAndDivide(selectedProItem.Text))
                            {
                                // Unlike the unlocked branch there is no divisibility test: every
                                // number from GetChairAndDivide below the value adds an entry, so
                                // value 12 with numbers 5 and 4 adds both.
                                if (valueGroup.Value > divisor)
                                {
                                    valueSource.Add(new ValueItem()
                                    {
                                        Item = string.Format("自由整除{0}", divisor.ToString()),
                                        Value = divisor
                                    });
                                }
                            }
                            valueSource.Add(new ValueItem()
                            {
                                Item = valueGroup.Name,
                                Value = valueGroup.Value,
                                 DataContext= new TValue(valueGroup.Value.ToString(), valueGroup.Value, valueGroup.Value)
                            });
                        }
                    }
                    // Both pickers receive this same list instance.
                    this.MinValues = valueSource;
                    this.MaxValues = valueSource;
                }
                else if (selectedProItem.IType == InterfaceType.Integer)//integer值：最大最小值
                {
                    // Same layout as the Double branch, but with int bounds and int.Parse, so a
                    // value text such as "2.5" makes the parse throw.
                    var valueSource = new List<ValueItem>();
                    valueSource.Add(new ValueItem()
                    {
                        Item = "Unknown",
                    });
                    valueSource.Add(new ValueItem()
                    {
                        Item = "无穷",
                        Value = int.MaxValue
                    });
                    valueSource.Add(new ValueItem()
                    {
                        Item = "负无穷",
                        Value = int.MinValue
                    });

                    if (isUnLock)
                    {
                        // Instances with no value for the property are dropped before their values
                        // are parsed.
                        var instancesWithValue = from s in GetInstances(compLayers, compClass)
                                  where
                                    s.GetPropertyInstance(selectedProItem.InstanceProperty)["ByComponentType"].Values.Count > 0
                                  select s;

                        //数据值的拆分
                        var numericValues = from ins in instancesWithValue
                                        from pro in ins.GetPropertyInstance(selectedProItem.InstanceProperty)["ByComponentType"].Values
                                        select int.Parse(pro.ToString());

                        //加入过滤条件，根据selectedProItem.Text

                        numericValues.Distinct().OrderBy(m => m).ToList().ForEach(
                            item =>
                            {
                                foreach (var ins in this.GetChairAndDivide(selectedProItem.Text))
                                {
                                    if (item > ins)
                                    {
                                        if (item % ins == 0)
                                        {
                                            valueSource.Add(new ValueItem()
                                            {
                                                Item = string.Format("整除{0}", ins.ToString()),
                                                Value = ins
                                            });
                                        }
                                    }
                                }

                                valueSource.Add(new ValueItem()
                                {
                                    Item = item.ToString(),
                                    Value = item,
                                    DataContext=new TValue(item.ToString(),item)
                                });
                            }
                            );
                    }
                    else {
                        // Grouped by value text as in the Double branch; a group text that is not
                        // a whole number makes int.Parse throw.
                        var selectedModelInstancesGroup = from i in selectedModelInstances
                                                          group i by new
                                                          {
                                                              Name = i.GetPropertyInstance(selectedProItem.InstanceProperty)["ByComponentType"].ValueAsObject(true).ToString()
                                                          } into g
                                                          select new
                                                          {
                                                              Name = g.Key.Name,
                                                              Value = int.Parse(g.Key.Name)
                                                          };
                        var orderedGroups = selectedModelInstancesGroup.Distinct().OrderBy(m => m.Name);
                        foreach (var valueGroup in orderedGroups)
                        {
                            foreach (var divisor in this.GetChairAndDivide(selectedProItem.Text))
                            {
                                if (valueGroup.Value > divisor)
                                {
                                    valueSource.Add(new ValueItem()
                                    {
                                        Item = string.Format("自由整除{0}", divisor.ToString()),
                                        Value = divisor
                                    });
                                }
                            }
                            valueSource.Add(new ValueItem()
                            {
                                Item = valueGroup.Name,
                                Value = valueGroup.Value,
                                DataContext = new TValue(valueGroup.Value.ToString(), valueGroup.Value, valueGroup.Value)
                            });
                        }
                    
                    }
                    this.MinValues = valueSource;
                    this.MaxValues = valueSource;
                }
            }
            else //词条列表(输入到列表中)
            {

                // The list opens with a "(no value)" entry whose DataContext is
                // ConnectCompUnKnown.Instance; both commands skip adding it.
                var valueSource = new List<ValueItem>();
                valueSource.Add(new ValueItem()
                {
                    Item = "(no value)",
                    DataContext = ConnectCompUnKnown.Instance
                });
                if (isUnLock) //如果是解锁状态则从筛选范围内的构件获取数据
                {
                    // Values are not de-duplicated, so a value shared by several instances appears
                    // once per instance.
                    var vs = from ins in GetInstances(compLayers, compClass)
                             from pro in ins.GetPropertyInstance(selectedProItem.InstanceProperty)["ByComponentType"].Values
                             select pro;
                    foreach (var v in vs)
                    {
                        //过滤混帐数据
                        if (v is string)
                        {
                            // In the unlocked branch, blank or whitespace-only strings are left
                            // out.
                            if (v.ToString() != null && v.ToString().Trim() != string.Empty)
                                valueSource.Add(new ValueItem()
                                {
                                    Item = v.ToString(),
                                    Value = v,
                                    DataContext= new TValue(v.ToString(),v)//写入控件的值
                                });
                        }
                        else {
                            valueSource.Add(new ValueItem()
                            {
                                Item = v.ToString(),
                                Value = v,
                                DataContext = new TValue(v.ToString(), v)//写入控件的值
                            });
                        }
                    }
                }
                else {
                    var vs = from ins in selectedModelInstances
                             from pro in ins.GetPropertyInstance(selectedProItem.InstanceProperty)["ByComponentType"].Values
                             select pro;
                    foreach (var v in vs)
                    {
                        //过滤混帐数据
                        if (v is string)
                        {
                            // In the locked branch a blank string becomes a "Null" entry, and
                            // non-blank strings get a label and DataContext but no Value.
                            if (v.ToString() != null && v.ToString().Trim() != string.Empty)
                                valueSource.Add(new ValueItem()
                                {
                                    Item = v.ToString(),
                                    DataContext= new TValue(v.ToString(),v)
                                });

                            else
                            {
                                valueSource.Add(new ValueItem()
                                {
                                    Item = "Null",
                                    Value = null,
                                    DataContext = new TValue("Null", null)
                                });
                            }
                        }
                        else
                            valueSource.Add(new ValueItem()
                            {
                                Item = v.ToString(),
                                Value = v,
                                DataContext = new TValue(v.ToString(), v)
                            });
                    }
                }
                // Assigns a copy of the list through the property so the view is notified.
                this.Values = valueSource.Select(m => m).ToList();
            }
        }
        //获取根据筛选范围和构件类型,返回构件
        public IList<ModelInstance> GetInstances(IList<Layer> layers,ComponentClass compClass)
        {
            //非空判断
            if (layers == null || compClass == null)
                return new List<ModelInstance>();
            //根据选择的层获取构件
            var selectModelInstances = from ins in GetInstances(layers)
                                       where
                                           ins.ComponentType == compClass.TypeId
                                       where
                                            ins.IsDeleted == false
                                       where
                                            ins.Category != Core.DB.Component.Types.ComponentType.Null
                                            && ins.Category != Core.DB.Component.Types.ComponentType.Null
                                       select ins;
            //选择的构件
            var selectedComponentClass = this.componentFilterCondition.ComponentClasses.Where(m => m.IsSelected == true).FirstOrDefault();
            // Null layers or class have already returned an empty list. The layer overload's
            // instances are kept only if they match compClass.TypeId, are not deleted and have a
            // non-Null Category. The first class marked selected in the condition view model then
            // chooses one extra filter, and with none selected the list is returned as is. The
            // truss, railing and floor filters cast every instance to that class's instance type,
            // so they rely on compClass matching the selected class.
            if (selectedComponentClass == null)
                return selectModelInstances.ToList();
            //过滤条件;桁架
            if (selectedComponentClass.Value ==BriraLin.RAC.Core.Core.ComponentClassModel.Trusses)
                return (from ins in selectModelInstances where ((TrussInstance)ins).IsTrussBeam == false select ins).ToList();
            //过滤条件:栏杆
            if (selectedComponentClass.Value ==  BriraLin.RAC.Core.Core.ComponentClassModel.Railings)
                return (from ins in selectModelInstances where ((RailingInstance)ins).Type.Value != CategoryValue.RailingOfRailSupport select ins).ToList();
            //筛选条件:楼板
            if (selectedComponentClass.Value ==BriraLin.RAC.Core.Core.ComponentClassModel.Floors)
                return (from ins in selectModelInstances where ((FloorInstance)ins).IsSlopeArrow == false select ins).ToList();
            // Any other selected class keeps only the base filter.
            return selectModelInstances.ToList();
        }
        #region 返回值
        /// <summary>
        /// 1.3.4及其上版本
        /// 获取集合中对象的属性值
        /// 通过此属性值获取对应的族实例对象集合
        /// 通过某个参数的值去查找对应的集合
        /// </summary>
        public void InitRevitData(FamilyItem selectedFamilyItem, ParamaterItem selectedParaItem,bool isAllowEditElem,IList<RevitElem.IElement> selectedElement)
        {
            this.selectedFamilyItem = selectedFamilyItem;
            this.selectedParaItem = selectedParaItem;

            // Nothing is assigned unless isAllowEditElem is true; otherwise the lists keep
            // whatever an earlier call left.
            if (selectedParaItem.IsRange)//参数获取范围(连续)值
            {
                //double值获取范围
                if (selectedParaItem.IType == InterfaceType.Double)
                {
                    // 是否允许编辑图元
                    if (isAllowEditElem)
                    {
                        //计算数据范围(double).
                        var values = new List<ValueItem>();
                        // Same three fixed entries as the range lists in InitBimData.
                        values.Add(new ValueItem()
                        {
                            Item = "Unknown",
                        });
                        values.Add(new ValueItem()
                        {
                            Item = "无穷",
                            Value = double.MaxValue
                        });
                        values.Add(new ValueItem()
                        {
                            Item = "负无穷",
                            Value = double.MinValue
                        });
                        // Only elements whose parameter exists and HasValue are parsed, and each
                        // value's text must parse as a double.
                        var elementsWithValue = from s in selectedElement
                                  where s.GetPara(selectedParaItem.Text) != null
                                  where s.GetPara(selectedParaItem.Text).HasValue == true
                                  select s;
                        //获取对应的参数的值
                        var numericValues = from s in elementsWithValue
                                        let ss = s.GetPara(selectedParaItem.Text).Value
                                        select double.Parse(ss.ToString());
                        // Same divisor rule as the unlocked component branch; these entries carry
                        // no DataContext, so the add commands would store null for them.
                        numericValues.Distinct().OrderBy(m => m).ToList().ForEach(
                              item =>
                              {
                                  //加入过滤条件，根据selectedProItem.Text
                                  foreach (var divisor in this.GetChairAndDivide(selectedParaItem.Text))
                                  {
                                      if (item > divisor)
                                      {
                                          if (item % divisor == 0)
                                          {
                                              values.Add(new ValueItem()
                                              {
                                                  Item = string.Format("整除{0}", divisor.ToString()),
                                                  Value = divisor
                                              });
                                          }
                                      }
                                  }
                                  values.Add(new ValueItem()
                                  {
                                      Item = item.ToString(),
                                      Value = item
                                  });
                              }
                              );

                        MinValues = values;//最小取值范围
                        MaxValues = values;//最大取值范围
                    }
                }
                else if (selectedParaItem.IType == InterfaceType.Integer)//参数获取范围(连续)值：整数字范围
                {
                    //如果允许编辑图元
                    if (isAllowEditElem)
                    {
                        // Integer counterpart of the Double branch, using int bounds and
                        // int.Parse.
                        var values = new List<ValueItem>();
                        values.Add(new ValueItem()
                        {
                            Item = "Unknown"
                        });
                        values.Add(new ValueItem()
                        {
                            Item = "无穷",
                            Value = int.MaxValue
                        });
                        values.Add(new ValueItem()
                        {
                            Item = "负无穷",
                            Value = int.MinValue
                        });
                        //选择的元素

                        var elementsWithValue = from s in selectedElement
                                  where s.GetPara(selectedParaItem.Text) != null
                                  where s.GetPara(selectedParaItem.Text).HasValue == true
                                  select s;
                        //获取对应的参数的值
                        var selectValues = from s in elementsWithValue
                                           let ss = s.GetPara(selectedParaItem.Text).Value
                                           select int.Parse(ss.ToString());


                        //求对应的整除的数字
                        selectValues.Distinct().OrderBy(m => m).ToList().ForEach(
                               item =>
                               {
                                   //加入过滤条件，根据selectedProItem.Text
                                   foreach (var divisor in this.GetChairAndDivide(selectedParaItem.Text))
                                   {
                                       //当属性值大于选项时
                                       if (item > divisor)
                                       {
                                           //属性值对于选项取整
                                           if (item % divisor == 0)
                                           {
                                               values.Add(new ValueItem()
                                               {
                                                   Item = string.Format("整除{0}", divisor.ToString()),
                                                   Value = divisor
                                               });
                                           }
                                       }
                                   }

                                   values.Add(new ValueItem()
                                   {
                                       Item = item.ToString(),
                                       Value = item
                                   });
                               }
                               );
                        MinValues = values;
                        MaxValues = values;
                    }

                }
            }
            //参数获取值
            else
            {
                //如果允许编辑图元
                if (isAllowEditElem)
                {
                    // Single values are also written to MinValues and MaxValues rather than
                    // Values, and their entries get no DataContext.
                    var values = new List<ValueItem>();
                    values.Add(new ValueItem()
                    {
                        Item = "(no value)"
                    });
                    foreach (var s in selectedElement)
                    {
                        // Elements without the parameter are skipped; one whose parameter has no
                        // value or a null value gets a "Null" entry. No de-duplication is done.
                        if (s.GetPara(selectedParaItem.Text) != null)
                        {
                            #region 过滤存在的问题
                            var sss = s.GetPara(selectedParaItem.Text);
                            values.Add(new ValueItem()
                            {
                                Item = sss.HasValue == true ? sss.Value != null ? sss.Value.ToString() : "Null" : "Null",
                                Value = sss.HasValue == true ? sss.Value != null ? sss.Value : null : null
                            });
                            #endregion
                        }
                    }
                    MinValues = values;
                    MaxValues = values;
                }
            }
        }
        #endregion
    }
}
