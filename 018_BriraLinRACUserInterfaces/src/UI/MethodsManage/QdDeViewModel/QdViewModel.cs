/*
 * Edits templates made of features: each template holds QdFeatureItem entries, and each feature
 * holds QdTemplateItem rows and DeTemplateItem norm rows. Choosing a template exposes its feature
 * list and selects the first feature. Choosing a method sets either the selected feature or the
 * selected norm row and updates the chapters window to match. Template, method and feature
 * commands change these collections in place and then ask the base class to refresh its method
 * views. The host loads data through PushViewDatas and reads it back through PullViewDatas, and
 * MEF builds a new instance for each import.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// 清单定额模式的viewmodel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class QdViewModel : MethodViewModeBase, IMethodOperator
    {

        #region 字段
        /// <summary>
        /// Holds the selected template's own QdFeatures collection, assigned by reference in
        /// OnTemplateChanged, so adding or removing features here changes the template itself.
        /// </summary>
        private ObservableCollection<QdFeatureItem> _qdFeatures;
        private QdFeatureItem _qdFeature;
        private ICommand _addFeatureCommand;
        private ICommand _deleteFeatureCommand;
        private ICommand _copyFeatureCommand;
        private ICommand _editFeatureCommand;
        private ICommand _editFeatureValueCommand;
        #endregion

        /// <summary>
        /// Each instance creates its command objects once, so bindings can hold them for the
        /// instance's whole life.
        /// </summary>
        public QdViewModel()
        {
            AddFeatureCommand = new DelegateCommand(AddFeatureCommandExecute);
            DeleteFeatureCommand = new DelegateCommand(DeleteFeatureCommandExecute);
            CopyFeatureCommand = new DelegateCommand(CopyFeatureCommandExecute);
            EditFeatureCommand = new DelegateCommand(EditFeatureCommandExecute);
            EditFeatureValueCommand = new DelegateCommand(EditFeatureValueCommandExecute);
        }

        #region 属性

        /// <summary>
        /// 所有清单特征CQ
        /// </summary>
        public ObservableCollection<QdFeatureItem> QdFeatures
        {
            get { return _qdFeatures; }
            // The setter raises PropertyChanged without comparing values, so assigning the same
            // collection again still refreshes the bindings.
            set { _qdFeatures = value; RaisePropertyChanged(() => QdFeatures); }
        }

        /// <summary>
        /// 当前清单特征
        /// </summary>
        public QdFeatureItem QdFeature
        {
            get { return _qdFeature; }
            set { _qdFeature = value; RaisePropertyChanged(() => QdFeature); }
        }

        /// <summary>
        /// Selects the first feature of the new template, or null when it has none. Methods are
        /// refreshed even when the template is not a QdTemplate.
        /// </summary>
        protected override void OnTemplateChanged(TemplateBase a)
        {
            // The 'as' cast gives null for any other template type, and then the feature list and
            // selection keep their old values.
            var template = a as QdTemplate;

            if (template != null)
            {
                QdFeatures = template.QdFeatures;
                // For example, a template with three features selects the one at index 0, and an
                // empty template clears the selection.
                QdFeature = QdFeatures.Count > 0 ? QdFeatures[0] : null;
            }

            RefreshMethods();
        }

        protected override void OnMethodChanged(TemplateItemBase a)
        {
            var qdItem = a as QdTemplateItem;

            // Anything that is not a bill item clears the feature selection. DeItem changes only
            // if the method is a norm row, so any other type leaves the previous norm selection in
            // place.
            if (qdItem == null)
            {
                QdFeature = null;
                var deItem = a as DeTemplateItem;

                if (deItem != null)
                    DeItem = deItem;

                // The chapters window is updated only while its field is set, so a method change
                // made before the window exists does not fail.
                if (_qdChaptersWindow != null)
                    _qdChaptersWindow.ClearChapters();
            }
            else
            {
                // A bill item brings its own feature into focus, and the norm selection is cleared
                // so that only one kind of row is active.
                QdFeature = qdItem.QdFeatureItem;
                DeItem = null;

                if (_qdChaptersWindow != null)
                    _qdChaptersWindow.ShowChapters(qdItem.ComponentChaptersWithState);
            }

            UpdateMethodItems();
        }

        protected override void AddTemplateCommandExecute()
        {
            // Any dialog result other than true, such as a cancel, leaves Templates untouched.
            var result = ShowTemplateNameDialog(out var templateName);

            if (result != true)
                return;

            // A new template starts with one feature. That feature has one norm row in the Add
            // state, whose expression is also in the Add state, and an empty item list, so the
            // norm row list starts with one entry.
            var templateItem = new QdTemplate()
            {
                QdFeatures = new ObservableCollection<QdFeatureItem>()
                {
                    new QdFeatureItem()
                    {
                        DeItems = new ObservableCollection<DeTemplateItem>()
                        {
                            new DeTemplateItem()
                            {
                                State = UI.MethodCommon.UserControls.DeState.Add,
                                NumericExpressionInfo = new RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels.NumericExpressionInfoViewModel() { State = RAC.UserInterfaces.UI.MethodCommon.UserControls.NumericExpressionState.Add}
                            }
                        },
                        Items = new ObservableCollection<QdTemplateItem>()
                    }
                },

                Name = templateName
            };

            Templates.Add(templateItem);
            Template = templateItem;
        }

        protected override void CopyTemplateCommandExecute()
        {
            if (Template == null)
                return;
            // The name is asked for only when a template is selected. After the dialog, only a
            // QdTemplate is copied, and any other template type adds nothing.
            var result = ShowTemplateNameDialog(out var templateName);

            if (result != true)
                return;

            var currentTemplate = Template as QdTemplate;
            if (currentTemplate != null)
            {
                var qdTemplateItem = new QdTemplate()
                {
                    QdFeatures = currentTemplate.QdFeatures.Clone() as ObservableCollection<QdFeatureItem>,
                    Name = templateName
                };

                // Clone is applied again at each level, to each feature's norm and item lists and
                // then to every item's own norm list, so every nested list in the new template
                // comes from a Clone call and not from the source reference.
                foreach (var qdFeatureItem in qdTemplateItem.QdFeatures)
                {
                    qdFeatureItem.DeItems = qdFeatureItem.DeItems.Clone() as ObservableCollection<DeTemplateItem>;
                    qdFeatureItem.Items = qdFeatureItem.Items.Clone() as ObservableCollection<QdTemplateItem>;
                    foreach (var qdItemViewModel in qdFeatureItem.Items)
                    {
                        qdItemViewModel.DeItems = qdItemViewModel.DeItems.Clone() as ObservableCollection<DeTemplateItem>;
                    }
                }

                Templates.Add(qdTemplateItem);
                Template = qdTemplateItem;
            }
        }

        protected override void AddMethodCommandExecute()
        {
            var itemVm = CreateMethodItem();

            if (itemVm == null)
                return;

            var qdItem = itemVm as QdTemplateItem;
            if (qdItem != null)
            {
                // The new row goes just after the selected row. If the selected row is at index 2,
                // the insert index is 3. If no row matches, IndexOf returns -1 and the row goes to
                // index 0. A feature must be selected here, because QdFeature is used without a
                // null check.
                QdFeature.Items.Insert(QdFeature.Items.IndexOf(GetSelectedQdItemArgs().OriginalSource as QdTemplateItem) + 1, qdItem);
                Method = itemVm;

                UpdateMethodItems();
            }
            var deVm = itemVm as DeTemplateItem;
            if (deVm != null)
            {
                // Before insertion the norm row is marked as added, its expression is linked back
                // to it through Parent, and the expression is put in the Add state and locked.
                deVm.State = DeState.Add;
                deVm.NumericExpressionInfo.Parent = deVm;
                deVm.NumericExpressionInfo.State = NumericExpressionState.Add;
                deVm.NumericExpressionInfo.IsLock = true;
                // This uses the same insert-after-selection rule as the bill branch. Unlike that
                // branch, it does not call UpdateMethodItems.
                QdFeature.DeItems.Insert(QdFeature.DeItems.IndexOf(GetSelectedDeItemArgs().OriginalSource as DeTemplateItem) + 1, deVm);
                Method = itemVm;
            }

            RaiseMethodsChanged();
        }

        protected override void DeleteMethodCommandExecute()
        {
            var qdItem = Method as QdTemplateItem;
            if (qdItem != null)
            {
                QdFeature.Items.Remove(qdItem);
            }
            var deItem = Method as DeTemplateItem;
            if (deItem != null)
            {
                // The feature always keeps at least one norm row. With two rows, the selected one
                // is removed. With only one row, that row stays and its code and expression code
                // are set to null.
                if (QdFeature.DeItems.Count > 1)
                    QdFeature.DeItems.Remove(deItem);
                else
                {
                    if (deItem.NumericExpressionInfo != null)
                        deItem.NumericExpressionInfo.Code = null;
                    deItem.Code = null;
                }
            }
            RaiseMethodsChanged();
        }

        /// <summary>
        /// 定额失去焦点，刷新数量和合价
        /// </summary>
        protected override void LostFocusCommandExecute()
        {
            if (QdFeature != null)
            {
                // The feature's quantity is recomputed first. Then the selected norm row
                // recomputes its quantity, code and total price, in that order.
                QdFeature.QuantityUnitChange();
                if (QdFeature.DeItem != null)
                {
                    QdFeature.DeItem.QuantityUnitChange();
                    QdFeature.DeItem.ComputerCode();
                    QdFeature.DeItem.ComputerTotalPrice();
                }
            }
        }

        protected override void ShowMethodCommandExecute()
        {
            if (QdFeature == null)
                return;

            // Only a bill item opens the expression editor, and a selected norm row does nothing
            // here.
            var deItem = Method as QdTemplateItem;

            if (deItem != null)
            {
                new ExpressionEditWindow() { ViewModel = CreateExpressionViewModel(deItem) }.ShowDialog();
            }
        }

        protected override void ExpressionEditCommandExecute()
        {
            if (QdFeature == null)
                return;

            // The feature expression editor opens only when the feature has at least one norm row.
            if (QdFeature.DeItems.Count > 0)
                new ExpressionEditWindow() { ViewModel = CreateFeatureExpressionViewModel(QdFeature) }.ShowDialog();
        }
        #endregion

        #region QdMethodsWindow
        /// <summary>
        /// 清单定额窗口
        /// </summary>
        public QdMethodsWindow QdMethodsWindow
        {
            get { return GetQdMethodsWindow(); }
        }

        /// <summary>
        /// 清单章节窗口
        /// </summary>
        public QdChaptersWindow QdChaptersWindow
        {
            get { return GetQdChaptersWindow(); }
        }
        #endregion

        #region 添加清单特征
        /// <summary>
        /// 添加清单特征
        /// </summary>
        public ICommand AddFeatureCommand
        {
            get { return _addFeatureCommand; }
            set { _addFeatureCommand = value; }
        }

        /// <summary>
        /// 添加清单特征
        /// </summary>
        private void AddFeatureCommandExecute()
        {
            // AddFeature may leave no feature selected, and then no norm row is created.
            AddFeature(true, false);
            if (QdFeature == null) return;
            QdFeature.DeItem = new DeTemplateItem();
            // The new row goes into the view model's DeItems list and becomes the selected norm
            // row.
            DeItems.Add(QdFeature.DeItem);
            DeItem = QdFeature.DeItem;
        }

        /// <summary>
        /// 添加特征是否可用
        /// </summary>
        public bool CanAddFeature
        {
            get { return GetFeatureOperator().CanAddFeature(); }
        }
        #endregion

        #region 删除清单特征
        /// <summary>
        /// 删除清单特征
        /// </summary>
        public ICommand DeleteFeatureCommand
        {
            get { return _deleteFeatureCommand; }
            set { _deleteFeatureCommand = value; }
        }

        /// <summary>
        /// 删除特征
        /// </summary>
        private void DeleteFeatureCommandExecute()
        {
            ConfirmAndExecute(() =>
            {
                // Runs through ConfirmAndExecute as a delegate. After the removal, the selection
                // moves to the first remaining feature, or to null when the list is empty.
                QdFeatures.Remove(QdFeature);
                QdFeature = QdFeatures.Count > 0 ? QdFeatures[0] : null;
            });
        }

        /// <summary>
        /// 删除特征可用
        /// </summary>
        public bool CanDeleteFeature
        {
            get { return HasSelectedFeature(); }
        }
        #endregion

        #region 复制清单特征
        /// <summary>
        /// 复制清单特征
        /// </summary>
        public ICommand CopyFeatureCommand
        {
            get { return _copyFeatureCommand; }
            set { _copyFeatureCommand = value; }
        }

        /// <summary>
        /// 复制清单特征
        /// </summary>
        private void CopyFeatureCommandExecute()
        {
            ExecuteOnSelectedFeature(() =>
            {
                // The copy gets its own item and norm lists, so rows added to or removed from it
                // leave the source feature's lists as they were.
                QdFeatures.Add(new QdFeatureItem() { Items = QdFeature.Items.Clone() as ObservableCollection<QdTemplateItem>, DeItems = QdFeature.DeItems.Clone() as ObservableCollection<DeTemplateItem>, Name = QdFeature.Name });
                // After copying, the selection moves to the first feature in the list, not to the
                // copy that was just added at the end.
                QdFeature = QdFeatures.Count > 0 ? QdFeatures[0] : null;
            });
        }

        /// <summary>
        /// 复制特征是否可用
        /// </summary>
        public bool CanCopyFeature
        {
            get { return GetFeatureOperator().CanCopyFeature(); }
        }
        #endregion

        #region 编辑项目特征
        public ICommand EditFeatureCommand
        {
            get { return _editFeatureCommand; }
            private set { _editFeatureCommand = value; }
        }

        private void EditFeatureCommandExecute()
        {
            MessageBox.Show("编辑名称");
        }
        #endregion

        #region 编辑项目特征
        public ICommand EditFeatureValueCommand
        {
            get { return _editFeatureValueCommand; }
            private set { _editFeatureValueCommand = value; }
        }

        private void EditFeatureValueCommandExecute()
        {
            MessageBox.Show("编辑特征值");
        }
        #endregion

        #region 属性 PushViewDatas与PullViewDatate
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="templates">模板集合</param>
        public void PushViewDatas(ComponentType componentType, string categoryName, IList<TemplateBase> templates)
        {
            // AddLog runs before InitViewDatas, so it logs the codes of the templates held before
            // the new data replaces them.
            AddLog();

            InitViewDatas(componentType, categoryName, templates);
            RefreshTemplates();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public IList<TemplateBase> PullViewDatas()
        {
            // Returns whatever Templates holds, including templates added or copied by the
            // commands above.
            return Templates;
        }
        #endregion

        #region 打印构件操作记录
        /// <summary>
        /// 打印构件操作记录
        /// </summary>
        private void AddLog()
        {
            var cDeLog = String.Empty;
            var cQdLog = String.Empty;
            var delog = new LogInfo("", LogCategory.De, EnumLogInfoType.Default);
            var qdlog = new LogInfo("", LogCategory.Qd, EnumLogInfoType.Default);
            // Collects codes across every template, feature and row, and keeps the norm codes and
            // bill codes in separate texts.
            foreach (var template in Templates)
            {
                // The cast throws if a template in the list is not a QdTemplate.
                foreach (var qdItem in ((QdTemplate)template).QdFeatures)
                {
                    foreach (var deViewModel in qdItem.DeItems)
                    {
                        // Norm rows with a null code are skipped, which includes a last row
                        // cleared by DeleteMethodCommandExecute. Bill items are added without a
                        // null check.
                        if (deViewModel.Code == null) continue;
                        // A comma is written before each code, so codes A and B give ",A,B".
                        cDeLog = cDeLog + "," + deViewModel.Code;
                    }
                    foreach (var QdViewModel in qdItem.Items)
                    {
                        cQdLog = cQdLog + "," + QdViewModel.CodeID;
                    }
                }
            }
            delog.CustomerContent = cDeLog;
            qdlog.CustomerContent = cQdLog;
            LogExtend.Info("清单代号:", qdlog);
            LogExtend.Info("定额代号:", delog);
        }
        #endregion

        #region 清除所有清单定额
        /// <summary>
        /// 清除所有清单定额
        /// </summary>
        public void Clear()
        {
            // Publishes the current method view models on CalcDatasEvent. The callback turns
            // whatever the handler passes back into QdOperaData through CreateQdOperaData and
            // applies it with ApplyOperaData.
            EventAggregator.GetEvent<CalcDatasEvent>().Publish(new CalcDatasMessage() 
            { 
                MethodViewModels = GetMethodViewModels(), 
                CallBack = a => ApplyOperaData(QdOperaData.CreateQdOperaData(a)) 
            });
        }
        #endregion
    }
}
