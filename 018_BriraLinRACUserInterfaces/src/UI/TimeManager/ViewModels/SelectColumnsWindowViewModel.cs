/*
 * Builds the list of columns a user can pick from in a dialog, and records whether the dialog was
 * confirmed. InitColumnDatas merges four sources into one list: the grid's existing columns, a
 * header entry, distinct subsidiary property names from the injected model manager, and a second
 * header followed by the manager's other properties. The two commands only set DialogResult, which
 * raises a change notification. The model manager arrives through an MEF import, so
 * InitColumnDatas can run only after composition has filled it.
 */
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.Shapshot;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
    /// <summary>
    /// NonShared gives each import a new instance, so every dialog starts with its own list and a
    /// null DialogResult.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectColumnsWindowViewModel : NotificationObject
    {
        /// <summary>
        /// Filled by MEF through the private RevitModelManager property and stays null on an
        /// instance made with new, where InitColumnDatas would throw.
        /// </summary>
        private IRevitModelManager _revitModelManager;                                         //专有模型器
        private IList<SelectedColumnViewModelData> _selectedColumnViewModelDatas;               //当前可选字段集合
        private bool? _dialogResult;                                                            //窗口关闭结果    
        private DelegateCommand _confirmCommand;                                                //确认命令
        private DelegateCommand _cancelCommand;                                                 //取消命令

        /// <summary>
        /// 专有模型器
        /// </summary>
        [Import]
        private IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
            set { _revitModelManager = value; }
        }

        /// <summary>
        /// 当前可选字段集合
        /// </summary>
        public IList<SelectedColumnViewModelData> SelectedColumnViewModelDatas
        {
            get { return _selectedColumnViewModelDatas; }
            set { _selectedColumnViewModelDatas = value; RaisePropertyChanged(() => SelectedColumnViewModelDatas); }
        }
        /// <summary>
        /// 窗口关闭结果
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            // Stays null until a command runs: true after confirm, false after cancel.
            set { _dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }
        /// <summary>
        /// 确认命令
        /// </summary>
        public DelegateCommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set { _confirmCommand = value; RaisePropertyChanged(() => ConfirmCommand); }
        }
        /// <summary>
        /// 取消命令
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; RaisePropertyChanged(() => CancelCommand); }
        }


        /// <summary>
        /// 确认命令执行
        /// </summary>
        private void OnConfirm()
        {
            DialogResult = true;
        }
        /// <summary>
        /// 取消命令执行
        /// </summary>
        private void OnCancel()
        {
            DialogResult = false;
        }

        /// <summary>
        /// 初始化可选字段集合
        /// </summary>
        /// <param name="columns">平面图图元构件外的其他列集合</param>
        public void InitColumnDatas(ColumnCollection columns)
        {
            // Property names are de-duplicated, then sorted with the default string comparer, so
            // repeated names across model items yield one entry.
            var kvModelItems = _revitModelManager.GetSubsidiaryProps()
              .Select(a => a.ParamName).Distinct().OrderBy(a => a).ToList();


            // Index is 1-based in grid column order, and Visibility is true only for Visible, so
            // Hidden and Collapsed both become false.
            SelectedColumnViewModelDatas = columns.Select((c, i) => new SelectedColumnViewModelData
            {
                Index = i + 1,
                Name = c.Name,
                ColumnName = c.ColumnName,
                Visibility = c.Visibility == Visibility.Visible ? true : false
            }).ToList();
            // The header goes in at position 0 with Index 0, so the grid columns keep their
            // indices 1 to n.
            SelectedColumnViewModelDatas.Insert(0, new SelectedColumnViewModelData
            {
                Index = 0,
                Name = "图元构件属性",
                ColumnName = "图元构件属性",
                Visibility = false,
                IsNotNull = false
            });

            // The counter is raised before each check, even for skipped names, so indices can have
            // gaps: with 3 grid columns it starts at 4, the first name gets 5, and if the second
            // is skipped the third gets 7.
            var index = SelectedColumnViewModelDatas.Count();
            foreach (var columnName in kvModelItems)
            {
                index = index + 1;
                // Names already present as a ColumnName are skipped, whether they come from a grid
                // column or the header text.
                if (SelectedColumnViewModelDatas.All(p => p.ColumnName != columnName))
                {
                    SelectedColumnViewModelDatas.Add(new SelectedColumnViewModelData
                    {
                        Index = index,
                        Name = columnName,
                        ColumnName = columnName,
                        Visibility = false
                    });
                }
            }

            // Inserting at Count appends, and Index is computed before the insert, so with 8
            // entries the header lands at position 8 with Index 9.
            SelectedColumnViewModelDatas.Insert(SelectedColumnViewModelDatas.Count(), new SelectedColumnViewModelData
            {
                Index = SelectedColumnViewModelDatas.Count() + 1,
                Name = "施工计算",
                ColumnName = "施工计算",
                Visibility = false,
                IsNotNull = false
            });
            // These entries have no duplicate check, are visible and editable, and take Index as
            // the count before each add, plus one.
            foreach (var item in _revitModelManager.GetOtherProps())
            {
                SelectedColumnViewModelDatas.Add(new SelectedColumnViewModelData
                {
                    Index = SelectedColumnViewModelDatas.Count() + 1,
                    ColumnName = item.ParamName,
                    Name = item.ParamName,
                    Visibility = true,
                    AllowEditing = true,
                    CanEditAble = false

                });
            }
        }



        #region 构造函数



        public SelectColumnsWindowViewModel()
        {
            // No can-execute delegate is given, so both commands are always enabled.
            ConfirmCommand = new DelegateCommand(OnConfirm);
            CancelCommand = new DelegateCommand(OnCancel);
        }
        #endregion
    }
}
