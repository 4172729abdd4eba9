/*
 * Backs a dialog that edits the conversion formula for one component type (TypeId) and
 * identification type (Sxlx), and checks the text before the dialog is confirmed. The public
 * Initialize sets TypeId, resets the dialog state and reloads the property-code list through
 * ExpressionDataService, then stores Sxlx and the starting formula. TypeId has to be assigned
 * before that reload, because the lookup is keyed on it. Confirm runs CheckFormula, which limits
 * how many '/'-separated segments a formula may have according to TypeId, and only then sets
 * DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Resources.ContextMenu;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using System.Data;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// NonShared makes MEF build a new instance for each import, so every dialog gets its own
    /// formula and result state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ConversionFormulaViewModel : NotificationObject
    {
        /// <summary>
        /// Filled in by MEF after construction. When it is null, InitAttrCombineCodes leaves
        /// AttrCombineCodes as it is.
        /// </summary>
        [Import]
        public IExpressionDataService ExpressionDataService
        {
            get;
            set;
        }

        /// <summary>
        /// 导入Revit模型管理服务
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelMgr
        {
            get;set;
        }

        /// <summary>
        /// null means no choice yet, true means confirmed with a formula that passed CheckFormula,
        /// and false means cancelled. The setter raises the change notification on every
        /// assignment, even when the value does not change.
        /// </summary>
        private bool? dialogResult;
        public bool? DialogResult { get { return dialogResult; } set { dialogResult = value; RaisePropertyChanged("DialogResult"); } }

        /// <summary>
        /// 所属派生类
        /// </summary>
        public ComponentType TypeId { get; private set; }
        /// <summary>
        /// 识别类型
        /// </summary>
        public string Sxlx { get; private set; }
        /// <summary>
        /// 转换公式
        /// </summary>
        public string Formula { get; set; }

        /// <summary>
        /// 所有属性代码
        /// </summary>
        public IList<string> AttrCombineCodes { get; set; }

        public ConversionFormulaViewModel()
        {
            // A blank or whitespace-only formula makes Confirm do nothing: no message appears and
            // DialogResult stays unchanged.
            ConfirmCommand = new DelegateCommand<object>(obj =>
            {
                if (!string.IsNullOrWhiteSpace(Formula))
                {
                    // CheckFormula reads the first and last characters, so it relies on the
                    // non-blank check above to guarantee at least one character.
                    bool result = CheckFormula(Formula);
                    if(result)
                        DialogResult = true;
                    else
                        MessageBox.Show("转换公式不符合格式，请检查！", "转化公式编辑器", MessageBoxButton.OK, MessageBoxImage.Information);
                }             
            });

            CancelCommand = new DelegateCommand<object>(obj =>
            {
                DialogResult = false;
            });

            // Help is wired to an empty action.
            HelpCommand = new DelegateCommand<object>(obj =>
            {
            });
        }

        public ICommand ConfirmCommand
        {
            get;
            private set;
        }

        public ICommand CancelCommand
        {
            get;
            private set;
        }

        public ICommand HelpCommand
        {
            get;
            private set;
        }

        private void InitAttrCombineCodes()
        {
            if (ExpressionDataService != null)
            {
                var collection = ExpressionDataService.GetCombineDatas(TypeId, Sxlx, true);
                // Replaces the whole list with the PropertyCode of each returned item, keeping
                // their order and any duplicates.
                AttrCombineCodes = collection.Select(o => o.PropertyCode).ToList();
            }
        }

        private void Initialize()
        {
            //初始化所有属性代码
            InitAttrCombineCodes();

            // Clearing to null lets an instance that is initialized again start without a choice.
            DialogResult = null;
            Formula = string.Empty;
        }

        /// <summary>
        /// 初始化【转化公式编辑器窗口】
        /// </summary>
        public void Initialize(ComponentType typeId, string sxlx, string formula, bool isFormulaTabSelected)
        {
            // Assigned first because the private Initialize loads property codes by TypeId.
            TypeId = typeId;
            Initialize();

            // Assigned after the reset, so the caller's formula replaces the empty string that
            // Initialize wrote.
            Sxlx = sxlx;
            Formula = formula;
        }

		/// <summary>
		/// Returns false for a leading '/', a trailing '/' or an empty segment ("//"), then caps
		/// the segment count by TypeId. For example, "A/B" splits into 2 segments and passes for
		/// MEPPipeDuctSegment (cap 2), but fails for MEPCableTraySegment (cap 1).
		/// </summary>
		private bool CheckFormula(string formula)
        {
            if (formula.Substring(0, 1) == "/")
            {
                return false;
            }
            if (formula.Contains("//"))
            {
                return false;
            }
            if (formula.Substring(formula.Length - 1, 1) == "/")
            {
                return false;
            }
            // Split('/') gives the slash count plus one, so a cap of 1 allows no '/' and a cap of
            // 2 allows exactly one.
            switch (TypeId)
            {
                case ComponentType.MEPPipeDuctSegment:
                    string[] values = formula.Split('/');
                    if (values.Length > 2)
                    {
                        return false;
                    }
                    break;
                case ComponentType.MEPFlexTubeSegment:
                    string[] values1 = formula.Split('/');
                    if (values1.Length > 2)
                    {
                        return false;
                    }
                    break;
                case ComponentType.MEPCableTraySegment:
                    string[] values2 = formula.Split('/');
                    if (values2.Length > 1)
                    {
                        return false;
                    }
                    break;
                case ComponentType.MEPAccessoryElement:
                    string[] values3 = formula.Split('/');
                    if (values3.Length > 1)
                    {
                        return false;
                    }
                    break;
                case ComponentType.MEPOpening:
                    string[] values4 = formula.Split('/');
                    if (values4.Length > 2)
                    {
                        return false;
                    }
                    break;
                // Allows up to five segments: "a/b/c/d/e" passes, while "a/b/c/d/e/f" fails.
                case ComponentType.ArchCurtainWall:
                    string[] values5 = formula.Split('/');
                    if (values5.Length > 5)
                    {
                        return false;
                    }
                    break;
                case ComponentType.ArchCurtainGrid:
                    string[] values6 = formula.Split('/');
                    if (values6.Length > 1)
                    {
                        return false;
                    }
                    break;
                case ComponentType.ArchDoor:
                    string[] values7 = formula.Split('/');
                    if (values7.Length > 2)
                    {
                        return false;
                    }
                    break;
                case ComponentType.ArchOpening:
                    string[] hostTypeIdArray = new string[] {"ST_N_WLDK_NQ", "ST_N_WLDK_WQ", "ST_N_WLDK_AX_NQ", "ST_N_WLDK_AX_WQ", "ST_N_WLDK_BX_NQ", "ST_N_WLDK_BX_WQ", "ST_YB_WLDK_NQ", "ST_YB_WLDK_WQ" };
                    // This is true only when the identification type (Sxlx) equals one of the
                    // listed strings. When it matches, the cap is 2
                    // segments; otherwise it is 1.
                    bool isWall = hostTypeIdArray.Any(t => t == Sxlx);
                    string[] values8 = null;
                    if (isWall)
                    {
                        values8 = formula.Split('/');
                        if (values8.Length > 2)
                        {
                            return false;
                        }
                    }
                    else //默认
                    {
                        values8 = formula.Split('/');
                        if (values8.Length > 1)
                        {
                            return false;
                        }
                    }
                    break;
                // Any type without its own case accepts only a formula with no '/' at all.
                default:
                    string[] values9 = formula.Split('/');
                    if (values9.Length > 1)
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }
    }
}
