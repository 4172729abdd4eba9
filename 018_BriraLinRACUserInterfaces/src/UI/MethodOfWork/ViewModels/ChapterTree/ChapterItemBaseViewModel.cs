/*
 * An abstract view model that holds a chapter tree as a flat list of nodes, each pairing a chapter
 * with the items shown under it. Subclasses fill Chapters in Initialize. Before that, DeDbName,
 * QdDbName or ProfessionName must be set, and MEF must have supplied CalDbDataManager. The view's
 * selection and double-click commands are passed on as events, and outside code subscribes to
 * those events rather than to the commands. GetAllItems and IsEmpty read whatever the last
 * Initialize built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ChapterTree
{
    public abstract class ChapterItemBaseViewModel : NotificationObject
    {
        /// <summary>
        /// Set by MEF composition, not by the constructor, so GetDeDbData and GetQdDbData only work
        /// after the part has been composed.
        /// </summary>
        [Import]
        public ICalDbDataManager CalDbDataManager { get; set; }
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// 判断当前树是否为空
        /// </summary>
        public bool IsEmpty { get { return this.Chapters.All(a => !((ChapterNodeViewModel)a).Items.Any()); } }
        /// <summary>
        /// 当前树的节点集合(树)
        /// </summary>
        public ObservableCollection<ChapterNodeViewModel> Chapters { get; protected set; }

        /// <summary>
        /// 选择的节点发生改变事件
        /// </summary>
        public event Action<ChapterNodeViewModel> SelectionChanged;
        /// <summary>
        /// 双击项事件
        /// </summary>
        public event Action<ItemBase> ItemDoubleClicked;

        /// <summary>
        /// 选择节点发生改变 命令
        /// </summary>
        public ICommand SelectionChangedCommand { get; private set; }
        /// <summary>
        /// 双击定额项发生改变 命令
        /// </summary>
        public ICommand ItemDoubleClickCommand { get; private set; }

        protected ChapterItemBaseViewModel()
        {
            // The collection is created once here; subclasses clear and refill this same instance,
            // so views bound to it see the changes through collection notifications.
            this.Chapters = new ObservableCollection<ChapterNodeViewModel>();
            // No canExecute delegate is given, so both commands are always enabled; the parameter
            // type is Object because the view passes whatever the control supplies.
            this.SelectionChangedCommand = new DelegateCommand<Object>(this.SelectionChangedCommandExecute);
            this.ItemDoubleClickCommand = new DelegateCommand<Object>(this.ItemDoubleClickCommandExecute);
        }

        /// <summary>
        /// 获取当前树下所有项
        /// </summary>
        /// <returns>项（Chpater Item）列表</returns>
        public IList<ItemBase> GetAllItems()
        {
            var ret = new List<ItemBase>();
            // Items are appended chapter by chapter in tree order. For example, a root node
            // holding only itself followed by two chapters with 3 and 2 items gives a list of 6.
            this.Chapters.ForEach(a => ret.AddRange(a.Items));

            return ret;
        }

        /// <summary>
        ///  选择节点发生改变 触发事件
        /// </summary>
        /// <param name="parameter"></param>
        public void SelectionChangedCommandExecute(Object parameter)
        {
            // With no subscribers the command does nothing.
            if (this.SelectionChanged != null)
            {
                // The `as` cast gives null when the parameter is not a ChapterNodeViewModel, so
                // handlers must accept null.
                this.SelectionChanged(parameter as ChapterNodeViewModel);
            }
        }
        /// <summary>
        ///  双击定额项发生改变 触发事件
        /// </summary>
        /// <param name="parameter"></param>
        public void ItemDoubleClickCommandExecute(Object parameter)
        {
            if (this.ItemDoubleClicked != null)
            {
                // Likewise, a parameter that is not an ItemBase reaches handlers as null.
                this.ItemDoubleClicked(parameter as ItemBase);
            }
        }

        /// <summary>
        /// 定额库数据库名 类似：Rme_De01_2014
        /// 同时用于：专业类型（RME、广联达）(DbType) 
        /// 和数据名（可能与DbName相同）(DbName)
        /// </summary>
        public String DeDbName { get; set; }
        /// <summary>
        /// 专业名 类似：建筑
        /// </summary>
        public ChapterItemType ProfessionName { get; set; }

        /// <summary>
        /// 清单库数据名 类似：Zaojia_Qd......
        /// </summary>
        public String QdDbName { get; set; }

        /// <summary>
        /// 获取定额库数据
        /// </summary>
        /// <param name="tag">粒名(已废弃)</param>
        /// <returns>定额库数据结构体</returns>
        public DeDbData GetDeDbData(String tag = null)
        {
            // The tag argument is ignored; the lookup depends only on DeDbName, which must be set
            // first.
            return this.CalDbDataManager.GetDeDbData(this.DeDbName);
        }
        /// <summary>
        /// 获取清单库数据
        /// </summary>
        /// <returns>清单库数据结构体</returns>
        public QdDbData GetQdDbData()
        {
            // The lookup depends only on QdDbName.
            return this.CalDbDataManager.GetQdDbData(this.QdDbName);
        }

        /// <summary>
        /// 获取模式(Generating or Executing)
        /// </summary>
        public abstract Mode Mode { get; }
        /// <summary>
        /// 初始化函数
        /// </summary>
        public abstract void Initialize();
    }
}
