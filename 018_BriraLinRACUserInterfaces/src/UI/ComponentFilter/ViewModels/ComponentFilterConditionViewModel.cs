/*
 * Holds the ordered list of filter conditions edited in the component filter view and keeps three
 * lists of selectable attribute items in step with it, in either a Bim mode or a Revit mode. Each
 * add method checks for a duplicate, builds a ConditionDataItem and inserts it just after
 * SeleteConditionIndex. When _isEnterKeyDown is set, it also disables the matching attribute item.
 * Deleting a condition re-enables attribute items once its class is no longer used, and emptying
 * the list also empties the two output lists. ReSetConditions rebuilds the bound collection and
 * prunes the attribute lists against the current conditions.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Views;
using BriraLin.RAC.UserInterfaces.AddIn;
using BriraLin.RAC.UserInterfaces;
using System.Collections;
using BriraLin.RAC.Modeling.Core;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ComponentFilterConditionViewModel : NotificationObject
    {
        /// <summary>
        /// Attribute items offered for new conditions, one list per source. Their IsEnabled flag is
        /// cleared when a condition is added through the Enter key path and set again on delete or
        /// reset. ReSetConditions casts these fields to List, so they have to stay List instances.
        /// </summary>
        private IList<InternalDealConditionItem> _internalBimAttributeItems = new List<InternalDealConditionItem>();
        private IList<InternalDealConditionItem> _internalRevitAttributeItems = new List<InternalDealConditionItem>();
        private IList<InternalDealConditionItem> _internalModelAttributeItems = new List<InternalDealConditionItem>();

        /// <summary>
        /// Bound condition rows. Every row is expected to carry a non-null ClassValueItem with a
        /// non-null Value, because the lookups below call ToString on it without checking.
        /// </summary>
        private ObservableCollection<ConditionDataItem> _conditions = new ObservableCollection<ConditionDataItem>();

        /// <summary>
        /// Output condition lists. They are emptied whenever the condition list becomes empty.
        /// </summary>
        private IList<BimOutConditionItem> _bimOutConditionItems = new List<BimOutConditionItem>();
        private IList<RevitOutConditionItem> _revitOutConditionItems = new List<RevitOutConditionItem>();
        private DelegateCommand _deleteCommand;
        private DelegateCommand _clearCommand;

        /// <summary>
        /// Gates the disabling of attribute items after an add. Only the private Bim overload
        /// resets it to false; the other add paths leave it set.
        /// </summary>
        private bool _isEnterKeyDown;
        /// <summary>
        /// Set to true when an Enter key add finds no match in the first attribute list and falls
        /// back to the second list, whether or not the fallback finds an item.
        /// </summary>
        private bool _isLeftKeyDown;
        private int _keyIndex;
        public ComponentFilterConditionViewModel()
        {
            // Both commands are built without a can-execute predicate, so they are always
            // executable. The RaiseCanExecuteChanged calls only make bound controls query them
            // again.
            DeleteCommand = new DelegateCommand(DeleteCommandExcute);
            ClearCommand = new DelegateCommand(ClearCommandExcute);
        }

        /// <summary>
        /// 清空列表命令执行函数
        /// </summary>
        private void ClearCommandExcute()
        {
            // Clears each collection in place instead of replacing it, so existing bindings keep
            // pointing at the same instances.
            if (Conditions != null)
                Conditions.Clear();

            if (BimOutConditions != null)
            {
                BimOutConditions.Clear();
            }

            if (RevitOutConditions != null)
            {
                RevitOutConditions.Clear();
            }
            // Prompts controls bound to the delete command to query it again now that the list is
            // empty.
            DeleteCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// 视图加载命令执行函数
        /// </summary>
        private void ViewLoadedCommandExcute()
        {


        }

        /// <summary>
        /// 获取或设置用户选取的条件索引
        /// </summary>
        public int SeleteConditionIndex { get; set; }
        /// <summary>
        /// 获取筛选的条件集合
        /// </summary>
        public ObservableCollection<ConditionDataItem> Conditions
        {
            get { return _conditions; }
            // The setter is private. Only ReSetConditions replaces the collection, and raising the
            // change here makes the view rebind to the new instance.
            private set
            {
                _conditions = value;
                this.RaisePropertyChanged(() => this.Conditions);
            }
        }

        public IList<BimOutConditionItem> BimOutConditions
        {
            get { return _bimOutConditionItems; }
            private set
            {
                _bimOutConditionItems = value;
                this.RaisePropertyChanged(() => this.BimOutConditions);
            }
        }

        public IList<RevitOutConditionItem> RevitOutConditions
        {
            get { return _revitOutConditionItems; }
            private set
            {
                _revitOutConditionItems = value;
                this.RaisePropertyChanged(() => this.RevitOutConditions);
            }
        }



        /// <summary>
        /// 获取或者设置删除筛选条件命令
        /// </summary>
        public DelegateCommand DeleteCommand
        {
            get { return _deleteCommand; }
            set { _deleteCommand = value; }
        }

        /// <summary>
        /// 获取或设置用户清空列表命令
        /// </summary>
        public DelegateCommand ClearCommand
        {
            get { return _clearCommand; }
            set { _clearCommand = value; }
        }


        /// <summary>
        /// 删除筛选命令执行函数
        /// </summary>
        public void DeleteCommandExcute()
        {
            // Only a negative SeleteConditionIndex is screened. The index must also be less than
            // Count, or the indexer throws.
            if (Conditions != null)
            {
                if (Conditions.Count > 0 && SeleteConditionIndex >= 0)
                {
                    ConditionDataItem conditionInfo = Conditions[SeleteConditionIndex];
                    if (conditionInfo != null)
                    {
                        // Counts the conditions that share the removed row's class value, and a
                        // count of exactly 1 means this row is the last one for that class. For
                        // example, with classes A, A, B, deleting one A gives a count of 2 and
                        // nothing is re-enabled, while deleting B gives 1 and the items are
                        // re-enabled.
                        if (1 == this.Conditions.Where(c => c.ClassValueItem != null && c.ClassValueItem.Value != null && c.ClassValueItem.Value.ToString() == conditionInfo.ClassValueItem.Value.ToString()).Count())
                        {
                            // Re-enables the whole list for the mode rather than a single item:
                            // the Bim list when the class value equals
                            // MainFrameWindow.SHOW_LOGOENTITY, the Revit list otherwise.
                            if (conditionInfo.ClassValueItem.Value.ToString() == MainFrameWindow.SHOW_LOGOENTITY)
                                _internalBimAttributeItems.ToList().ForEach(i => i.IsEnabled = true);
                            else
                                _internalRevitAttributeItems.ToList().ForEach(i => i.IsEnabled = true);
                        }
                        Conditions.Remove(conditionInfo);
                        this.RaisePropertyChanged(() => this.Conditions);
                        // When the last row is removed, the output lists no longer correspond to
                        // any condition, so they are emptied as well.
                        if (Conditions.Count == 0)
                        {
                            if (BimOutConditions != null)
                            {
                                BimOutConditions.Clear();
                            }
                            if (RevitOutConditions != null)
                            {
                                RevitOutConditions.Clear();
                            }


                        }
                    }
                }
            }

            // Raised on every call, even when nothing was removed.
            DeleteCommand.RaiseCanExecuteChanged();
        }


        /// <summary>
        /// 添加Bim模式下筛选条件
        /// </summary>
        /// <param name="parameters"></param>
        public void InitBimCondition(IList<ValueItem> parameters)
        {


            // The guard checks only entries 0 and 1, but the initializer below also reads entries
            // 2 and 3. Callers therefore pass class, condition, value and link items, in that
            // order.
            if (parameters != null && parameters.Count > 1 && parameters[0] != null && parameters[1] != null)
            {
                int index;
                // Skips the add when any existing row has the same class value string.
                // SeleteConditionIndex + 1 must not exceed Count; for example, with 3 rows and
                // index 2 the new row goes to position 3, at the end.
                if (!IsExistSameClassCondition(parameters[0].Value.ToString(), true, out index) && SeleteConditionIndex >= 0)
                {
                    Conditions.Insert(SeleteConditionIndex + 1, new ConditionDataItem
                    {
                        ClassValueItem = parameters[0],
                        ConditionValueItem = parameters[1],
                        ValueValueItem = parameters[2],
                        LinkValueItem =  parameters[3]
                    });
                    // A count of 1 means the list just went from empty to one row, which is the
                    // case where the delete command's state changes.
                    if (Conditions.Count == 1)
                    {
                        DeleteCommand.RaiseCanExecuteChanged();
                    }
                    RaisePropertyChanged(() => Conditions);

                    if (_isEnterKeyDown)
                    {
                        // Looks in the Bim list first and falls back to the Revit list, setting
                        // _isLeftKeyDown on the fallback.
                        InternalDealConditionItem item = _internalBimAttributeItems.Where(i => i.Value.ToString() == parameters[0].Value.ToString()).FirstOrDefault();
                        if (item == null)
                        {
                            item = _internalRevitAttributeItems.Where(i => i.Value.ToString() == parameters[0].Value.ToString()).FirstOrDefault();
                            _isLeftKeyDown = true;
                        }
                        if (item != null)
                            item.IsEnabled = false;
                    }

                }
            }
        }

        /// <summary>
        /// 添加Bim模式下筛选条件
        /// </summary>
        /// <param name="parameter"></param>
        public void InitBimCondition(ComponentClass classItem, PropertyItemShow parameter, ValueItem conditionItem, ValueItem valueItem)
        {

            int index;
            // Looks for a duplicate by comparing parameter.Id with the class values of the
            // existing rows.
            if (!IsExistSameClassCondition(parameter.Id, true, out index))
            {
                // The first row gets an empty link word, and every later row gets "And". For
                // example, with 2 existing rows the new row is linked with "And".
                string relationValueString = Conditions.Count == 0 ? string.Empty : "And";
                InitBimCondition(classItem, parameter, conditionItem, valueItem, relationValueString);
            }

        }

        /// <summary>
        /// 添加Bim模式下筛选条件
        /// </summary>
        private void InitBimCondition(ComponentClass classItem, PropertyItemShow parameter, ValueItem conditionItem, ValueItem valueItem, string enterValueString)
        {
            // The new row takes its class value from classItem.TypeId and classItem.Name, uses the
            // parameter as its condition and the given link word as both value and display text.
            if (SeleteConditionIndex >= 0)
            {
                Conditions.Insert(SeleteConditionIndex + 1, new ConditionDataItem
                {
                    ClassValueItem = new ValueItem { Value = classItem.TypeId, DisplayedValue = classItem.Name },
                    ConditionValueItem = parameter,
                    ValueValueItem = valueItem,
                    LinkValueItem = new ValueItem { Value = enterValueString, DisplayedValue = enterValueString }
                });
                if (Conditions.Count == 1)
                {
                    DeleteCommand.RaiseCanExecuteChanged();
                }
                RaisePropertyChanged(() => Conditions);

                if (_isEnterKeyDown)
                {
                    InternalDealConditionItem item = _internalBimAttributeItems.Where(i => i.Value.ToString() == parameter.Id.ToString()).FirstOrDefault();
                    if (item != null)
                        item.IsEnabled = false;
                    // Resets the flag so that only one add disables an attribute item per Enter
                    // key press.
                    _isEnterKeyDown = false;
                }
            }
        }


        /// <summary>
        /// 添加Revit模式下筛选条件
        /// </summary>
        /// <param name="parameters"></param>
        public void InitRevitCondition(IList<ValueItem> parameters)
        {
            // Works like the Bim list overload, but the Enter key lookup searches the Revit list
            // and then the Model list.
            if (parameters != null && parameters.Count > 1 && parameters[0] != null && parameters[1] != null)
            {
                int index;
                if (!IsExistSameClassCondition(parameters[0].Value.ToString(), false, out index) && SeleteConditionIndex >= 0)
                {
                    Conditions.Insert(SeleteConditionIndex + 1, new ConditionDataItem
                    {
                        ClassValueItem = parameters[0],
                        ConditionValueItem = parameters[1],
                        ValueValueItem = parameters[2],
                        LinkValueItem =  parameters[3]
                    });
                    if (Conditions.Count == 1)
                    {
                        DeleteCommand.RaiseCanExecuteChanged();
                    }
                    RaisePropertyChanged(() => Conditions);

                    if (_isEnterKeyDown)
                    {
                        InternalDealConditionItem item = _internalRevitAttributeItems.Where(i => i.Value.ToString() == parameters[0].Value.ToString()).FirstOrDefault();
                        if (item == null)
                        {
                            item = _internalModelAttributeItems.Where(i => i.Value.ToString() == parameters[0].Value.ToString()).FirstOrDefault();
                            _isLeftKeyDown = true;
                        }
                        if (item != null)
                            item.IsEnabled = false;

                    }

                }
            }
        }

        /// <summary>
        /// 添加Revit模式下筛选条件
        /// </summary>
        /// <param name="parameter"></param>
        public void InitRevitCondition(FamilyItem classItem, ParamaterItem parameter, ValueItem conditionItem, ValueItem valueItem)
        {
            // A row counts as a duplicate only when family name, parameter name and value all
            // match. The same family can therefore hold several conditions with different
            // parameters or values.
            if (!IsExistSameRevitCondition(classItem.Text, parameter.Text, valueItem))
            {
                string relationValueString = Conditions.Count == 0 ? string.Empty : "And";
                InitRevitCondition(classItem.Text, parameter.Text, valueItem, relationValueString);
            }
        }


        /// <summary>
        /// 添加Revit模式下筛选条件
        /// </summary>
        /// <param name="parameter"></param>
        private void InitRevitCondition(string classString, string parameter, ValueItem valueItem, string enterValuseString)
        {

            // This method has no check on SeleteConditionIndex. An index of -1 inserts the row at
            // position 0.
            Conditions.Insert(SeleteConditionIndex + 1, new ConditionDataItem
            {
                ClassValueItem = new ValueItem { Value = classString, DisplayedValue = classString },
                ConditionValueItem = new ValueItem { Value = parameter, DisplayedValue = parameter },
                ValueValueItem = valueItem,
                LinkValueItem = new ValueItem { Value = enterValuseString, DisplayedValue = enterValuseString }
            });
            if (Conditions.Count == 1)
            {
                DeleteCommand.RaiseCanExecuteChanged();
            }
            RaisePropertyChanged(() => Conditions);

            if (_isEnterKeyDown)
            {
                // Matches attribute items against the family text that was stored as the class
                // value, trying the Revit list before the Model list.
                InternalDealConditionItem item = _internalRevitAttributeItems.Where(i => i.Value.ToString() == classString.ToString()).FirstOrDefault();
                if (item == null)
                {
                    item = _internalModelAttributeItems.Where(i => i.Value.ToString() == classString.ToString()).FirstOrDefault();
                }
                if (item != null)
                    item.IsEnabled = false;
            }
        }




        /// <summary>
        /// 是否已经添加过相同条件
        /// </summary>
        /// <param name="classString"></param>
        /// <param name="isBim"></param>
        private bool IsExistSameClassCondition(string classString, bool isBim, out int index)
        {
            index = 0;
            bool result = false;
            if (Conditions != null)
            {
                // The collection is viewed as a non-generic IList and filtered with OfType, so
                // only ConditionDataItem rows are compared. A match is an equal ToString of the
                // class value.
                System.Collections.IList items = Conditions;
                var item = items.OfType<ConditionDataItem>().FirstOrDefault(it => it.ClassValueItem.Value.ToString() == classString.ToString());
                if (item != null)
                {
                    result = true;
                }
            }
            return result;
        }


        /// <summary>
        /// 是否已经添加过相同条件
        /// </summary>
        private bool IsExistSameRevitCondition(string famliyName, string paramName, ValueItem valueItem)
        {
            bool result = false;
            if (Conditions != null)
            {
                // Values match when both are null, or when both are non-null with equal ToString
                // results. The reference comparison is reached only when at least one side is
                // null, so it is true only when both are null. For example, an existing value 5
                // and a new value "5" match.
                result = Conditions.Where(c => c.ClassValueItem.DisplayedValue.ToString() == famliyName
                                                      && c.ConditionValueItem.DisplayedValue.ToString() == paramName
                                                      && ((c.ValueValueItem.Value == null || valueItem.Value == null) && c.ValueValueItem.Value == valueItem.Value
                                                      || c.ValueValueItem.Value != null && valueItem.Value != null && c.ValueValueItem.Value.ToString() == valueItem.Value.ToString())).Count() > 0;
            }
            return result;
        }


        /// <summary>
        /// 重新绑定数据到界面
        /// </summary>
        public void ReSetConditions(bool isBim)
        {
            // Copies the same rows into a new collection. Assigning it through the setter raises
            // PropertyChanged, so the view rebinds.
            var items = Conditions;
            Conditions = new ObservableCollection<ConditionDataItem>(items);
            if (isBim)
            {
                // Re-enables every Bim item, then removes each item whose value matches the class
                // of some row. Afterwards the list offers only classes that no condition uses yet.
                _internalBimAttributeItems.ToList().ForEach(i => i.IsEnabled = true);
                // The RemoveAll calls need the List cast because the fields are declared as IList.
                if (Conditions != null && Conditions.Count > 0)
                    ((List<InternalDealConditionItem>)_internalBimAttributeItems).RemoveAll(i => Conditions.OfType<ConditionDataItem>()
                        .Count(c => c.ClassValueItem != null
                                    && c.ClassValueItem.Value != null
                                    && c.ClassValueItem.Value.ToString() == i.Value.ToString()) > 0);
            }
            else
            {
                // Revit mode prunes both the Revit list and the Model list. Here
                // ClassValueItem.Value is not checked for null, so each row needs a non-null class
                // value.
                _internalRevitAttributeItems.ToList().ForEach(i => i.IsEnabled = true);
                if (Conditions != null && Conditions.Count > 0)
                {
                    ((List<InternalDealConditionItem>)_internalRevitAttributeItems).RemoveAll(i => Conditions.OfType<ConditionDataItem>()
                            .Count(c => c.ClassValueItem != null
                                        && c.ClassValueItem.Value.ToString() == i.Value.ToString()) > 0);

                    ((List<InternalDealConditionItem>)_internalModelAttributeItems).RemoveAll(i => Conditions.OfType<ConditionDataItem>()
                            .Count(c => c.ClassValueItem != null
                                        && c.ClassValueItem.Value.ToString() == i.Value.ToString()) > 0);
                }
            }
        }
    }
}
