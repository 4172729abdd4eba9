/*
 * Holds one split-off solid for display: the solid, its name and index, a type name shown in the
 * list, the category items the user can pick, and the chosen item. None of the setters raise
 * property-changed notifications, so a value changed after a control has bound to it does not
 * update that control.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Modeling.Core.RevitModelMapping;
using BriraLin.RAC.Modeling.Core.RevitModelMapping.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    public partial class CombineSplitModelViewModel : NotificationObject
    {
        #region Private Fields
        private ISolid _SplitedSolid;
        private string _SolidName;
        private ICommand _SetCategoryCommand;
        /// <summary>
        /// Position of this solid among the solids split from the same model.
        /// </summary>
        private int _SolidIndex;
        private string _TypeName;
        /// <summary>
        /// Replacing this collection does not notify bound controls, so they keep showing the old
        /// one; adding to or removing from the same ObservableCollection does update them.
        /// </summary>
        private ObservableCollection<CategoryItem> _SelectableCategoryItems;
        private CategoryItem _SelectedCategoryItem;
        #endregion

        #region Constructor
        public CombineSplitModelViewModel()
        {

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 分割出的实体信息
        /// </summary>
        public ISolid SplitedSolid
        {
            get { return _SplitedSolid; }
            set { _SplitedSolid = value; }
        }

        /// <summary>
        /// 实体名称
        /// </summary>
        public string SolidName
        {
            get { return _SolidName; }
            // The private setter means only this class can assign the name.
            private set { _SolidName = value; }
        }

        /// <summary>
        /// 构件类型设置命令
        /// </summary>
        public ICommand SetCategoryCommand
        {
            get { return _SetCategoryCommand; }
            // The private setter means only this class can assign the command.
            private set { _SetCategoryCommand = value; }
        }

        /// <summary>
        /// 实体索引
        /// </summary>
        public int SolidIndex
        {
            get { return _SolidIndex; }
            set { _SolidIndex = value; }
        }

        /// <summary>
        /// 构件类型名称，在列表中可以显示
        /// </summary>
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
        /// <summary>
        /// 可选择的构件类型项
        /// </summary>
        public ObservableCollection<CategoryItem> SelectableCategoryItems
        {
            get => _SelectableCategoryItems;
            set => _SelectableCategoryItems = value;
        }

        /// <summary>
        /// 已经选中的构件类型项
        /// </summary>
        public CategoryItem SelectedCategoryItem
        {
            get => _SelectedCategoryItem;
            // Assigning this does not refresh TypeName, so the name shown in the list can differ
            // from this item until TypeName is set as well.
            set => _SelectedCategoryItem = value;
        }

        #endregion

        #region Private Methods
        private void SetCategory()
        {

        }
        #endregion

    }
}
