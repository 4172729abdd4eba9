/*
 * Wraps one QdMethodDeItem so the method-template views can bind to it through the
 * MethodItemBaseViewModel members. Almost every property reads and writes the wrapped item
 * directly, and most setters then raise PropertyChanged under the property's own name so bound
 * views refresh. NumberText is the guarded one: once the item has a number, a new number is kept
 * only if it matches an entry in the ProjectUpholdMethod chapter of the active calculation
 * database, and IsNumberTextChanged records whether the last such edit took effect. ModeName
 * reduces the item's friend flag and Mode to a one-character label.
 */
using System;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem
{
    /// <summary>
    /// 方法模板-清单下的方法模板项
    /// </summary>
    public class QdMethodDeItemViewModel : MethodItemBaseViewModel
    {
        /// <summary>
        /// <inheritdoc cref="QdMethodDeItem"/>
        /// </summary>
        public QdMethodDeItem QdMethodDeItem { get; private set; }

        /// <summary>
        /// <inheritdoc cref="QdMethodDeItemViewModel"/>
        /// </summary>
        /// <param name="qdMethodDeItem"><inheritdoc cref="QdMethodDeItem"/></param>
        public QdMethodDeItemViewModel(QdMethodDeItem qdMethodDeItem)
        {
            // The wrapped item is the state that every property below reads and writes;
            // isNumberTextChanged is the only other state the class keeps.
            QdMethodDeItem = qdMethodDeItem;
        }

        /// <summary>
        /// <inheritdoc cref="QdMethodDeItemViewModel"/>
        /// </summary>
        public QdMethodDeItemViewModel()
        {

        }

        /// <summary>
        /// 主键编号
        /// </summary>
        public int Id
        {
            get
            {
                return QdMethodDeItem.Id;
            }
            set
            {
                QdMethodDeItem.Id = value;
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.ShowedNumber"/>
        /// </summary>
        public override int ShowedNumber
        {
            get
            {
                // The displayed number is the item's own Id, not its MethodItemId, so two entries
                // under the same method item still show different numbers.
                return QdMethodDeItem.Id;
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.MethodItemId"/>
        /// </summary>
        public override int MethodItemId
        {
            get
            {
                return QdMethodDeItem.MethodItemId;
            }
            set
            {
                QdMethodDeItem.MethodItemId = value;
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.MethodTemplateName"/>
        /// </summary>
        public override string MethodTemplateName
        {
            get
            {
                // This item has no template name of its own, so the getter is always empty and the
                // setter drops the value.
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.ModeName"/>
        /// </summary>
        public override string ModeName
        {
            get
            {
                // The friend flag is tested first, so a friend item shows "友" whatever its Mode;
                // otherwise Htj gives "定" and any other Mode gives "自".
                if (QdMethodDeItem.IsFromFriend)
                {
                    return "友";
                }
                else if (QdMethodDeItem.Mode != Core.DB.Enum.Mode.Htj)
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
                return QdMethodDeItem.NumberText;
            }
            set
            {
                // The first number an item gets is taken as given, with no database lookup, and
                // IsNumberTextChanged keeps its previous value.
                if (string.IsNullOrEmpty(QdMethodDeItem.NumberText))
                {
                    QdMethodDeItem.NumberText = value;
                    return;
                }
                // The flag becomes true only when the new text differs from the stored text;
                // setting the same text clears it and nothing else happens.
                IsNumberTextChanged = !QdMethodDeItem.NumberText.Equals(value);
                if (!QdMethodDeItem.NumberText.Equals(value))
                {
                    // The data manager is resolved from the MEF container on each edit, and the
                    // lookup runs against whatever database is active at that moment.
                    ICalDbDataManager dataManager = BriraLin.Framework.MefContainer.Container.GetExportedValue<ICalDbDataManager>();
                    CalDbData dbData = dataManager.GetActiveDbData(false);
                    // A non-null item from the ProjectUpholdMethod chapter means the number
                    // exists. For example, changing "A1" to "A2" when "A2" is found stores "A2"
                    // and leaves the flag true.
                    ItemBase itemBase = dbData.GetChapterItemManager(ChapterItemType.ProjectUpholdMethod).GetItem(value);
                    if (itemBase != null)
                    {
                        QdMethodDeItem.NumberText = value;
                    }
                    else
                    {
                        // The number is rejected silently: the old text stays and the flag is
                        // reset, so callers reading IsNumberTextChanged see that no change was
                        // made.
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
                return QdMethodDeItem.Name;
            }
            set
            {
                QdMethodDeItem.Name = value;
                // The name passed here must match the property name exactly, or bindings on
                // ItemName will not refresh.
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
                return QdMethodDeItem.Expression;
            }
            set
            {
                QdMethodDeItem.Expression = value;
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
                return QdMethodDeItem.Unit;
            }
            set
            {
                QdMethodDeItem.Unit = value;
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
                // DeConversion is backed by the item's CodeConversions field, and the notification
                // is raised under "DeConversion", the name the views bind to.
                return QdMethodDeItem.CodeConversions;
            }
            set
            {
                QdMethodDeItem.CodeConversions = value;
                RaisePropertyChanged("DeConversion");
            }
        }

        /// <summary>
        /// <inheritdoc cref="MethodItemBaseViewModel.AssignedConversion"/>
        /// </summary>
        public override string AssignedConversion
        {
            get
            {
                return QdMethodDeItem.AssignedConversion;
            }
            set
            {
                QdMethodDeItem.AssignedConversion = value;
                RaisePropertyChanged("AssignedConversion");
            }
        }

        /// <summary>
        /// 是否来自好友
        /// </summary>
        public bool IsFromFriend
        {
            get
            {
                return QdMethodDeItem.IsFromFriend;
            }
            set
            {
                QdMethodDeItem.IsFromFriend = value;
                RaisePropertyChanged("IsFromFriend");
            }
        }

        /// <summary>
        /// 可输出
        /// </summary>
        public bool IsCs
        {
            get
            {
                return QdMethodDeItem.IsCs;
            }
            set
            {
                QdMethodDeItem.IsCs = value;
            }
        }

        /// <summary>
        /// Starts false and changes only through the NumberText setter, because the property's
        /// setter is protected.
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
