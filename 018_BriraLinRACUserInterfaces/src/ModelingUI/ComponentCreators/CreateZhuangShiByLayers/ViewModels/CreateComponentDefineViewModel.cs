/*
 * A dialog view model that takes a new component define name and keeps the dialog open on confirm
 * while that trimmed name equals the name of a define in ZhuangShiDefines. The view passes its
 * window to EnsureCommand and CancelCommand, and a text box to SetFocusCommand. Ensure runs
 * CopyDefine over the defines and stops at the first match. If ZhuangShiDefines is null, no check
 * runs and confirm simply closes the window.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
    using BriraLin.RAC.Common;
    using BriraLin.RAC.Core;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Defines;
    using BriraLin.RAC.UserInterfaces.Common;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Client = BriraLin.RAC.UserInterfaces;
 
    /// <summary>
    /// NonShared creation gives each MEF import its own instance, so no dialog state carries over
    /// between uses.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CreateComponentDefineViewModel : NotificationObject
    {
        /// <summary>
        /// Raises a change notification on change; no code here assigns it.
        /// </summary>
        private bool _canCreateComponentDefine;
        private string name;
        private bool enable = true;
     
        private IList<ZhuangShiDefine> _ZhuangShiDefines;
        public CreateComponentDefineViewModel()
        {
            // Each command receives its target control as the command parameter from the view.
            this.EnsureCommand = new DelegateCommand<Window>(Ensure);
            this.CancelCommand = new DelegateCommand<Window>(Cancel);
            this.SetFocusCommand = new DelegateCommand<TextBox>(SetFocus);
        }
        /// <summary>
        /// 是否可以批量创建构件定义
        /// </summary>
        public bool CanCreateComponentDefine
        {
            get
            {
                return _canCreateComponentDefine;
            }
            set
            {
                if (_canCreateComponentDefine != value)
                {
                    _canCreateComponentDefine = value;
                    this.RaisePropertyChanged("CanCreateComponentDefine");
                }
            }
        }

        /// <summary>
        /// The setter raises no change notification, so values set from code do not refresh bound
        /// controls.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                }
            }
        }

        /// <summary>
        /// Like Name, changes here raise no notification.
        /// </summary>
        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                if (enable != value)
                {
                    enable = value;
                }
            }
        }

        /// <summary>
        /// Holds the existing defines that the confirm step checks for a duplicate name.
        /// </summary>
        public IList<ZhuangShiDefine> ZhuangShiDefines
        {
            get
            {
                return _ZhuangShiDefines;
            }
            set
            {
                if (_ZhuangShiDefines != value)
                {
                    _ZhuangShiDefines = value;
                    this.RaisePropertyChanged(() => this.ZhuangShiDefines);
                }
            }
        }

        public DelegateCommand<Window> EnsureCommand
        {
            get;
            set;
        }

        public DelegateCommand<Window> CancelCommand
        {
            get;
            set;
        }

        public DelegateCommand<TextBox> SetFocusCommand
        {
            get;
            set;
        }

        /// <summary>
        /// For example, a Name of " A " with an existing define named "A" shows the duplicate
        /// message, and the window stays open.
        /// </summary>
        private void Ensure(Window window)
        {

            if (this.ZhuangShiDefines != null &&
                this.ZhuangShiDefines.FirstOrDefault(new Func<ZhuangShiDefine, bool>(CopyDefine)) != null
                )
            {
                MessageBox.Show("构件定义重复");
            }
            else
            {
                window.Close();
            }
           
        }

        private void Cancel(Window window)
        {
            window.Close();
        }
           
        private void SetFocus(TextBox textBox)
        {
            textBox.Focus();
        }
        /// <summary>
        /// A null Name counts as empty and is trimmed, while define names are compared untrimmed
        /// with case-sensitive equality. So "a" does not match "A".
        /// </summary>
        private bool CopyDefine(ZhuangShiDefine define)
        {
            return define.Name == (this.Name ?? string.Empty).Trim();
        }
    }

}
