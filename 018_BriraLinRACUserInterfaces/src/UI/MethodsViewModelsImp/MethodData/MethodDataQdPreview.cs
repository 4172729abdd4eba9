/*
 * A read-only version of a MethodDataQd row for preview. Each display property reads straight from
 * PreviewMethodItemQd, every setter throws, and the edit control is hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// 方案定額级联数据
    /// </summary>
    public class MethodDataQdPreview : MethodDataQd
    {
        private bool backupCodeAlreadySaved = false;
        private bool backupIsCheckedAlreadySaved = false;

        public override string NumberText
        {
            get { return PreviewMethodItemQd.Spell; }
            // Any binding that writes back, such as a two-way text box, raises this exception, so
            // views bound to this class need one-way bindings.
            set { throw new Exception("預覽模式無法改變數量文字設定"); }
        }

        public override string ProjectName
        {
            get { return PreviewMethodItemQd.Name; }
            set { throw new Exception("預覽模式無法改變顯示名稱設定"); }
        }

        public override string Code
        {
            get { return PreviewMethodItemQd.MaterCode; }
            set { throw new Exception("預覽模式無法改變當前定額設定"); }
        }

        public override string Unit
        {
            get { return PreviewMethodItemQd.Unit; }
            set { throw new Exception("預覽模式無法改變單位設定"); }
        }

        public override string AssignConversion
        {
            get { return PreviewMethodItemQd.AssignConversion; }
            set { throw new Exception("預覽模式無法改變調整系數設定"); }
        }

        public bool IsChecked
        {
            // IsChecked and IsExpand also read through to the preview item, so their values change
            // only when that item changes.
            get { return PreviewMethodItemQd.IsOutput; }
            set { throw new Exception("預覽模式無法改變是否輸出設定"); }
        }

        public bool IsExpand
        {
            get { return PreviewMethodItemQd.IsExpand; }
            set { throw new Exception("預覽模式無法改變是否展開設定"); }
        }

        public override Visibility EditVisibility
        {
            get { return Visibility.Hidden; }
        }

        /// <summary>
        /// Adds no state of its own; all values come from methodItemQd through MethodDataQd's
        /// constructor.
        /// </summary>
        public MethodDataQdPreview(MethodItemQd methodItemQd)
            : base(methodItemQd)
        {
        }
    }
}
