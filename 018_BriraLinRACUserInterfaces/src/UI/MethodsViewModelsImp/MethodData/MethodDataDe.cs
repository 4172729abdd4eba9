/*
 * Builds the editable row for a method item that is not tied to a component. The row is filled
 * either from a MethodItemDe or from an ItemDe plus numbers, and CompareWithMethodItemDe later
 * checks whether it still matches its source item. A static handler, set through SetHandler and
 * shared by every row, decides which conversion feeds AssignConversion and receives the edit
 * command. Property setters raise change notifications so bound views refresh, while the
 * constructors write fields directly and raise none. A row compared under a different handler mode
 * than the one it was built under may not match its own source.
 */
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using System;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// 不属于构件的工种类 数据类
    /// </summary>
    public class MethodDataDe : MethodDataBase
    {
        /// <summary>
        ///  固定 的处理过程
        /// </summary>
        public static IMethodHandler Handler { get; private set; }
        /// <summary>
        /// sp enable helper
        /// </summary>
        public static ISatisfyExpression SatisfyExpressionHelper { get; private set; }
        /// <summary>
        /// 设置 路由
        /// </summary>
        /// <param name="handler"></param>
        public static void SetHandler(IMethodHandler handler)
        {
            // Since the handler is static, this replaces it for every row at once. Rows already
            // built keep the AssignConversion chosen under the previous handler.
            Handler = handler;
        }
        /// <summary>
        /// edit 控件可见性
        /// </summary>
        public override Visibility EditVisibility
        {
            get
            {
                // Shows the edit control that MethodDataBase keeps collapsed.
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// 组价文件中 序号
        /// </summary>
        public override string NumberText
        {
            get
            {
                return numberText;
            }
            // The typed value is dropped and the number read from the source item stays. The
            // notification makes a bound view read the stored number again, so the edit is undone
            // on screen.
            set
            {
                //在组价文件中手动修改序号无效 有xml文件决定 (场景：组面）
                RaisePropertyChanged(() => NumberText);
            }
        }
        /// <summary>
        /// 计算表达式
        /// </summary>
        public override string DeConversion
        {
            get
            {
                return deConversion;
            }
            set
            {
                deConversion = value;
                //传导 改变 打小钩
                RaisePropertyChanged(() => DeConversion);
            }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public override string Code
        {
            get { return code; }
            set
            {
                // A null value is ignored: the old code stays and no notification is raised.
                if (value == null)
                {
                    return;
                }

                // Surrounding spaces are trimmed, so " 010101 " is stored as "010101". This
                // matters because CompareWithMethodItemDe compares Code against the item's
                // untrimmed NumberText.
                value = value.Trim();
                code = value;

                //传导
                RaisePropertyChanged(() => Code);
            }
        }

        private bool codeDisable;
        /// <summary>
        /// 编码 是否禁用
        /// </summary>
        public bool CodeDisable
        {
            get { return codeDisable; }
            set
            {
                codeDisable = value;
                RaisePropertyChanged(() => CodeDisable);
            }
        }

        /// <summary>
        ///点击编辑按钮 触发编辑事件
        /// </summary>
        public void EditCommandExecute()
        {
            // Without a handler the command does nothing. The helper used is the one reached
            // through the handler's Method, not the static SatisfyExpressionHelper, and it gets
            // both this row and the handler.
            if (MethodDataDe.Handler != null)
            {
                MethodDataDe.Handler.Method.SatisfyExpressionHelper.DoSomethingWithExpressionViewModel(this, MethodDataDe.Handler);
            }
        }
        /// <summary>
        /// 编辑命令
        /// </summary>
        public DelegateCommand EditCommand { get; private set; }

        public MethodDataDe()
        {
            // Every other constructor chains here, so each row gets its EditCommand.
            EditCommand = new DelegateCommand(EditCommandExecute);
        }

        /// <summary>
        /// 反导
        /// 要求输出 ReviseString 等字符串
        /// </summary>
        /// <param name="dataDe"></param>
        public MethodDataDe(MethodItemDe dataDe)
            :
        this()
        {
            // A null item leaves every text field null.
            if (dataDe == null)
            {
                return;
            }

            // The item's NumberText fills the reference number, the sequence number and the code
            // alike, and its Name fills both TypeInfo and ProjectName. CompareWithMethodItemDe
            // checks these same pairings.
            number = dataDe.NumberText;
            numberText = dataDe.NumberText;
            showNumber = dataDe.ShowId.ToString();
            typeInfo = dataDe.Name;
            projectName = dataDe.Name;
            unit = dataDe.Unit;
            code = dataDe.NumberText;
           
            //DeConversion and AssignConversion
            deConversion = dataDe.CodeConversions;
            assignConversion = dataDe.AssignedConversion;
            // Type objects are unique per type, so this is true only when the handler's Mode is
            // exactly ModelQuantityHandler. In that mode the translated conversions are used
            // instead of the assigned ones.
            if (Handler != null && object.ReferenceEquals(Handler.Mode, typeof(ModelQuantityHandler)))
            {
                assignConversion = dataDe.TranslatedConversions;
            }
        }

        /// <summary>
        /// 重载的构造函数 提供表达式管理者
        /// </summary>
        /// <param name="dataDe"></param>
        /// <param name="expressionManager"></param>
        public MethodDataDe(MethodItemDe dataDe, IMethodManager expressionManager)
            :
        this(dataDe)
        {
            // This body runs even when the chained constructor returned early for a null item, so
            // ProjectName may be null here. The name is passed through ExqScanConverter.GetExp
            // with the manager, and the result replaces it.
            if (expressionManager != null)
            {
                ProjectName = BriraLin
                    .RAC.UserInterfaces.UI.MethodCommon.Converter.ExqScanConverter.GetExp(ProjectName, expressionManager);
            }
        }
        /// <summary>
        /// 有gcjh 调用此构造函数
        /// </summary>
        /// <param name="dataDe"></param>
        /// <param name="xh"></param>
        /// <param name="j2"></param>
        /// <param name="j3"></param>
        public MethodDataDe(BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.De.ItemDe dataDe, int xh, int j2, string j3)
            :
        this()
        {
            //must
            numberText = xh.ToString();
            // j2 serves as both the reference number and the shown number, while xh is only the
            // sequence text. TypeInfo and AssignConversion stay null.
            number = j2.ToString();
            showNumber = number;

            //additional information
            deConversion = j3;
            // This goes through the Code setter, so the code is trimmed and a null NumberText
            // leaves it null.
            Code = dataDe.NumberText;
            projectName = dataDe.Name;
            unit = dataDe.Unit;
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="dataDe"></param>
        /// <param name="excludeTypes"></param>
        /// <returns></returns>
        public bool CompareWithMethodItemDe(MethodItemDe dataDe, bool excludeTypes = true)
        {
            //序号
            bool x1 = dataDe.NumberText == NumberText;
            // Checks run in order and stop at the first mismatch, and dataDe must not be null.
            // String equality is by value, and two nulls count as equal.
            if (!x1)
            {
                //序号不同
                return false;
            }

            // When excludeTypes is true, which is the default, TypeInfo is compared as well. When
            // it is false, only the remaining fields decide.
            if (excludeTypes)
            {
                //类型
                bool x2 = dataDe.Name == TypeInfo;
                if (!x2)
                {
                    //类型不同
                    return false;
                }
            }

            bool x3 = dataDe.Name == ProjectName;
            if (!x3)
            {
                //名称不同
                return false;
            }

            bool x4 = dataDe.Unit == Unit;
            if (!x4)
            {
                //单位不同
                return false;
            }

            bool x5 = dataDe.NumberText == Code;
            if (!x5)
            {
                //编码 不同
                return false;
            }

            bool x6 = dataDe.CodeConversions == DeConversion;
            if (!x6)
            {
                //构件表达式 不同
                return false;
            }

            // This uses the same mode rule as the constructor, so a row built from an item by the
            // one-argument constructor compares true against that item while the handler is
            // unchanged.
            if (Handler != null && object.ReferenceEquals(Handler.Mode, typeof(ModelQuantityHandler)))
            {
                bool x7 = dataDe.TranslatedConversions == AssignConversion;
                if (!x7)
                {
                    //赋值表达式不同
                    return false;
                }
            }
            else 
            {
                bool x7 = dataDe.AssignedConversion == AssignConversion;
                if (!x7)
                {
                    //赋值表达式不同
                    return false;
                }
            }

            return true;
        }

    }

}
