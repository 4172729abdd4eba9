/*
 * Adapts a DeMethodDeItem to MethodItemBaseViewModel so this kind of item binds through the shared
 * base members; most properties pass straight through to the model. The NumberText setter checks
 * any changed number against the DE chapter items of the active calculation database. It also
 * records in IsNumberTextChanged whether the last edit was a change. ModeName derives a
 * one-character label from two model fields.
 */
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem
{
    /// <summary>
    /// 定额方式做法名称的ViewModel
    /// </summary>
    public class DeMethodDeItemViewModel : MethodItemBaseViewModel
    {
        /// <summary>
        /// DeMethodDeItem模型数据
        /// </summary>
        public DeMethodDeItem DeMethodDeItem { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeMethodDeItemViewModel(DeMethodDeItem deMethodDeItem)
        {
            this.DeMethodDeItem = deMethodDeItem; 
        }

        /// <summary>
        /// 实际表示的编号
        /// </summary>
        public override int ShowedNumber
        {
            // The shown number is the model's MethodItemId, the same value the MethodItemId getter
            // returns.
            get { return this.DeMethodDeItem.MethodItemId; }
        }

        /// <summary>
        /// 做法ID
        /// </summary>
        public override int MethodItemId
        {
            get { return this.DeMethodDeItem.MethodItemId; }
            set { this.DeMethodDeItem.MethodItemId = value; }
        }

        /// <summary>
        /// 做法模板名称
        /// </summary>
        public override string MethodTemplateName { get { return string.Empty; } set { } }

        /// <summary>
        /// 模式
        /// </summary>
        public override string ModeName
        {
            get
            {
                // IsFromFriend wins over Mode: a friend item shows "友" whatever its mode.
                // Otherwise Subtraction shows "减", and any other Mode value shows "加".
                return DeMethodDeItem.IsFromFriend ? "友" : (this.DeMethodDeItem.Mode==Mode.Subtraction? "减" :  "加");
            }
        }

        /// <summary>
        /// 编号文本
        /// </summary>
        public override string NumberText
        {
            get { return this.DeMethodDeItem.NumberText; }
            set
            {
                // The first assignment, made while the model has no number, is stored without a
                // lookup and leaves IsNumberTextChanged as it was.
                if (string.IsNullOrEmpty(this.DeMethodDeItem.NumberText))
                {
                    this.DeMethodDeItem.NumberText = value;
                    return;
                }
                // The flag becomes true for any different value and false for an equal one; an
                // equal value ends here with no lookup.
                this.IsNumberTextChanged = !this.DeMethodDeItem.NumberText.Equals(value);
                if (!this.DeMethodDeItem.NumberText.Equals(value))
                {
                    // Each change resolves the calculation database manager from MEF and looks up
                    // the new number in the DE chapter item manager; the value is stored only when
                    // an item is found.
                    ICalDbDataManager calDbDataManager = MefContainer.Container.GetExportedValue<ICalDbDataManager>();
                    CalDbData calDbData = calDbDataManager.GetActiveDbData(false);
                    ItemBase deitem = calDbData.GetChapterItemManager(Core.Core.MethodOfWorkManager.ChapterItemType.DE).GetItem(value);
                    if (deitem != null)
                    {
                        this.DeMethodDeItem.NumberText = value;
                    }
                    else
                    {
                        // On a miss the old number stays, a message box is shown, and the flag is
                        // reset so the failed edit does not count as a change.
                        MessageBox.Show("对应的定额编号未找到，请检查修改的编号!", "提示");
                        this.IsNumberTextChanged = false;
                    }
                }
            }
        }

        /// <summary>
        /// 做法名称
        /// </summary>
        public override string ItemName
        {
            get { return this.DeMethodDeItem.Name; }
            set { this.DeMethodDeItem.Name = value; }
        }

        /// <summary>
        /// 做法表达式
        /// </summary>
        public override string Expression
        {
            get { return this.DeMethodDeItem.Expression; }
            // Expression, Unit and both conversion setters notify under their own names, while
            // ItemName and MethodItemId write silently.
            set { this.DeMethodDeItem.Expression = value; RaisePropertyChanged("Expression"); }
        }

        /// <summary>
        /// 做法单位
        /// </summary>
        public override string Unit
        {
            get { return this.DeMethodDeItem.Unit; }
            set { this.DeMethodDeItem.Unit = value; RaisePropertyChanged("Unit"); }
        }

        /// <summary>
        /// 代码换算
        /// </summary>
        public override string DeConversion
        {
            get { return this.DeMethodDeItem.CodeConversions; }
            set { this.DeMethodDeItem.CodeConversions = value; RaisePropertyChanged("DeConversion"); }
        }

        /// <summary>
        /// 单位换算
        /// </summary>
        public override string AssignedConversion
        {
            get { return this.DeMethodDeItem.AssignedConversion; }
            set { this.DeMethodDeItem.AssignedConversion = value; RaisePropertyChanged("AssignedConversion"); }
        }

        /// <summary>
        /// 是否继承
        /// </summary>
        public bool IsFromFriend
        {
            // Changing this also changes ModeName, but only IsFromFriend is notified, so a bound
            // ModeName does not refresh from this setter.
            get { return this.DeMethodDeItem.IsFromFriend; }
            set { this.DeMethodDeItem.IsFromFriend = value; RaisePropertyChanged("IsFromFriend"); }
        }

        /// <summary>
        /// 是否补充定额
        /// </summary>
        public bool IsCs
        {
            get { return this.DeMethodDeItem.IsCs; }
            // Stored without a change notification.
            set { this.DeMethodDeItem.IsCs = value; }
        }

        /// <summary>
        /// 判断编号框文本是否发生修改
        /// </summary>
        public override bool IsNumberTextChanged
        {
            // Written only by the NumberText setter, so it reflects the outcome of the last
            // attempted edit.
            get;
            protected set;
        }
    }
}
