/*
 * Holds one row of the family rename UI: the element type, the elements that use it, their
 * category and family names, the rename mode, an edit-disable flag, a symbol, and the previewed
 * new name. The display properties raise change notifications through Prism's NotificationObject,
 * so bound controls refresh when those properties are reassigned. MEF exports the class with a new
 * instance for each import.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels
{
    /// <summary>
    /// 族重命名界面Element的ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FamilyItemViewModel : NotificationObject
    {
        /// <summary>
        /// ElementType
        /// </summary>
        private ElementType elementType;

        /// <summary>
        /// Element集合
        /// </summary>
        private IList<Element> elements;

        /// <summary>
        /// Element类别名称
        /// </summary>
        private string categoryName;

        /// <summary>
        /// Element族名称
        /// </summary>
        private string familyName;

        /// <summary>
        /// 重命名方式
        /// </summary>
        private RenameMode renameMode;

        /// <summary>
        /// Element族名称是否不可修改
        /// </summary>
        private bool modifyDisable;

        /// <summary>
        /// 符号
        /// </summary>
        private string symbolName;

        /// <summary>
        /// Element族名称预览
        /// </summary>
        private string modifyPreview;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FamilyItemViewModel()
        {
        }

        /// <summary>
        /// ElementType 操作
        /// </summary>
        public ElementType ElementType
        {
            // ElementType raises no change notification, so bindings to it do not refresh when it
            // is replaced.
            get { return this.elementType; }
            set { this.elementType = value; }
        }

        /// <summary>
        /// Element集合
        /// </summary>
        public IList<Element> Elements
        {
            // The list is stored as given and raises no notification. Neither a new list nor
            // adding or removing items is signalled to the UI.
            get { return this.elements; }
            set { this.elements = value; }
        }

        /// <summary>
        /// Element类别名称
        /// </summary>
        public string CategoryName
        {
            get { return this.categoryName; }
            set
            {
                this.categoryName = value;
                // The lambda form takes the property name from the expression, so renaming the
                // property keeps the notification correct.
                this.RaisePropertyChanged(() => this.CategoryName);
            }
        }

        /// <summary>
        /// Element族名称
        /// </summary>
        public string FamilyName
        {
            get { return this.familyName; }
            set
            {
                this.familyName = value;
                // The notification is raised on every set, even when the new value equals the old
                // one.
                this.RaisePropertyChanged(() => this.FamilyName);
            }
        }

        /// <summary>
        /// 重命名方式
        /// </summary>
        public RenameMode RenameMode
        {
            get { return this.renameMode; }
            set
            {
                this.renameMode = value;
                // Bindings to RenameMode refresh through this notification whenever a new mode is
                // assigned.
                this.RaisePropertyChanged(() => this.RenameMode);
            }
        }

        /// <summary>
        /// 族名称是否不可修改
        /// </summary>
        public bool ModifyDisable
        {
            get { return this.modifyDisable; }
            set
            {
                this.modifyDisable = value;
                // ModifyDisable is a plain flag, and the notification lets bound controls change
                // their enabled state when it is set.
                this.RaisePropertyChanged(() => this.ModifyDisable);
            }
        }

        /// <summary>
        /// 族符号
        /// </summary>
        public string SymbolName
        {
            get { return this.symbolName; }
            set
            {
                this.symbolName = value;
                // SymbolName is stored as given, with no trimming or null check.
                this.RaisePropertyChanged(() => this.SymbolName);
            }
        }

        /// <summary>
        /// Element族名称预览
        /// </summary>
        public string ModifyPreview
        {
            get { return this.modifyPreview; }
            set
            {
                this.modifyPreview = value;
                // The preview text is not computed here. Whatever is assigned is shown, and bound
                // views update through this notification.
                this.RaisePropertyChanged(() => this.ModifyPreview);
            }
        }
    }
}
