/*
 * Wraps one QdMethodQdItem so the method-template views can bind to it, and carries its child
 * entries in QdMethodDeItems and its features in QdFeature. Most properties pass straight through
 * to the wrapped item, and the text setters raise PropertyChanged under their own names.
 * NumberText follows the same rule as in QdMethodDeItemViewModel: after the first number is set, a
 * new one is kept only if the ProjectUpholdMethod chapter of the active database contains it, and
 * here a rejected number also shows a message box. DeConversion and AssignedConversion always read
 * as empty for this item type.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.Framework;
using System.Windows;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodFeature;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem
{
    /// <summary>
    /// 方法模板-清单-清单项的视图模型
    /// </summary>
    public class QdMethodQdItemViewModel : MethodItemBaseViewModel
    {
        private string deConversion;

        private string assignedConversion;

        /// <summary>
        /// <inheritdoc cref="QdMethodQdItem"/>
        /// </summary>
        public QdMethodQdItem QdMethodQdItem { get; private set; }

        /// <summary>
        /// 关联构件
        /// </summary>
        public string RelatedComponent { get; set; }

        /// <summary>
        /// <inheritdoc cref="QdMethodQdItemViewModel"/>
        /// </summary>
        /// <param name="qdMethodQdItem"><inheritdoc cref="QdMethodQdItem"/></param>
        public QdMethodQdItemViewModel(QdMethodQdItem qdMethodQdItem)
        {
            // The wrapped item backs every pass-through property; the two conversion fields,
            // isNumberTextChanged and the list properties are the only state held here.
            QdMethodQdItem = qdMethodQdItem;
        }

        /// <summary>
        /// <inheritdoc cref="QdMethodQdItemViewModel"/>
        /// </summary>
        public QdMethodQdItemViewModel()
        {

        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.ShowedNumber"/>
        /// </summary>
        public override int ShowedNumber
        {
            get
            {
                // Unlike the de item view model, which shows its Id, this one shows the
                // MethodItemId, which is the same value MethodItemId returns.
                return QdMethodQdItem.MethodItemId;
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.MethodItemId"/>
        /// </summary>
        public override int MethodItemId
        {
            get
            {
                return QdMethodQdItem.MethodItemId;
            }
            set
            {
                QdMethodQdItem.MethodItemId = value;
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.MethodTemplateName"/>
        /// </summary>
        public override string MethodTemplateName
        {
            get
            {
                // The template name is stored on the item as MethodName, so edits here change the
                // item's MethodName.
                return QdMethodQdItem.MethodName;
            }
            set
            {
                QdMethodQdItem.MethodName = value;
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.ModeName"/>
        /// </summary>
        public override string ModeName
        {
            get
            {
                // There is no friend check here, so the label is "定" for Mode Htj and "自" for any
                // other Mode.
                if (QdMethodQdItem.Mode != Core.DB.Enum.Mode.Htj)
                {
                    return "自";
                }
                else
                {
                    return "定";
                }
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.NumberText"/>
        /// </summary>
        public override string NumberText
        {
            get
            {
                return QdMethodQdItem.NumberText;
            }
            set
            {
                // An empty or null current number accepts the value without lookup and leaves
                // IsNumberTextChanged as it was.
                if (string.IsNullOrEmpty(QdMethodQdItem.NumberText))
                {
                    QdMethodQdItem.NumberText = value;
                    return;
                }
                // This is true only if the new text differs; an equal value clears the flag and
                // skips the lookup.
                IsNumberTextChanged = !QdMethodQdItem.NumberText.Equals(value);
                if (!QdMethodQdItem.NumberText.Equals(value))
                {
                    ICalDbDataManager dataManager = BriraLin.Framework.MefContainer.Container.GetExportedValue<ICalDbDataManager>();
                    // This passes true to GetActiveDbData, where the de item view model passes
                    // false.
                    CalDbData dbData = dataManager.GetActiveDbData(true);
                    // A non-null result from the ProjectUpholdMethod chapter means the number
                    // exists. For example, "B1" to "B2" with "B2" found stores "B2", and the flag
                    // stays true.
                    ItemBase itemBase = dbData.GetChapterItemManager(ChapterItemType.ProjectUpholdMethod).GetItem(value);
                    if (itemBase != null)
                    {
                        QdMethodQdItem.NumberText = value;
                    }
                    else
                    {
                        // The message box is modal, so the setter waits until the user closes it;
                        // then the flag is cleared and the old number is kept.
                        MessageBox.Show("编号编码错误", "提示");
                        IsNumberTextChanged = false;
                    }
                }
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.ItemName"/>
        /// </summary>
        public override string ItemName
        {
            get
            {
                return QdMethodQdItem.Name;
            }
            set
            {
                QdMethodQdItem.Name = value;
                // The string must equal the property name for bound views to refresh.
                RaisePropertyChanged("ItemName");
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.Expression"/>
        /// </summary>
        public override string Expression
        {
            get
            {
                return QdMethodQdItem.Expression;
            }
            set
            {
                QdMethodQdItem.Expression = value;
                RaisePropertyChanged("Expression");
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.Unit"/>
        /// </summary>
        public override string Unit
        {
            get
            {
                return QdMethodQdItem.Unit;
            }
            set
            {
                QdMethodQdItem.Unit = value;
                RaisePropertyChanged("Unit");
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.DeConversion"/>
        /// </summary>
        public override string DeConversion
        {
            get
            {
                // Always empty for this item type; a value assigned to it is kept only in
                // deConversion, which the getter does not return.
                return string.Empty;
            }
            set
            {
                this.deConversion = value;
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.AssignedConversion"/>
        /// </summary>
        public override string AssignedConversion
        {
            get
            {
                // Behaves like DeConversion: the getter gives an empty string, and the setter's
                // value goes only to assignedConversion.
                return string.Empty;
            }
            set
            {
                this.assignedConversion = value;
            }
        }

        /// <summary>
        /// 可输出
        /// </summary>
        public bool IsCs
        {
            get
            {
                return QdMethodQdItem.IsCs;
            }
            set
            {
                QdMethodQdItem.IsCs = value;
            }
        }

        /// <summary>
        /// 当前方法模板-清单-清单项的QdMethodDeItems，方法模板-清单-清单项-定额项
        /// </summary>
        public IList<MethodItemBaseViewModel> QdMethodDeItems { get; set; }

        /// <summary>
        /// <see cref="QdFeature"/>
        /// </summary>
        public IList<MethodFeatureViewModel> QdFeature { get; set; }


        /// <summary>
        /// Starts false and changes only through NumberText, because the property's setter is
        /// protected.
        /// </summary>
        private bool isNumberTextChanged = false;
        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.IsNumberTextChanged"/>
        /// </summary>
        public override bool IsNumberTextChanged
        {
            get
            {
                return isNumberTextChanged;
            }
            protected set
            {
                isNumberTextChanged = value;
            }
        }
    }
}
