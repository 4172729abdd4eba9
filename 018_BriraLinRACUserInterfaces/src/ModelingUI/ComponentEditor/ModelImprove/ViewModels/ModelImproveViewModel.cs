/*
 * Holds the state a dialog binds to: a title, a checkbox label and checked state, and window
 * commands for mouse leave, mouse enter, closing and checking. MEF keeps one instance per
 * container, so every view that imports it gets the same object and the same values. The
 * constructor calls Initialization, which sets fixed display texts, checks the box by default and
 * builds the four commands.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ModelImprove.ViewModels
{
    /// <summary>
    /// With a Shared policy the container hands out a single instance, so state set through one
    /// dialog carries over to the next unless Initialization is called again.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public class ModelImproveViewModel : NotificationObject
    {
        private string title;
        private string checkBoxContent;
        private bool isChecked;
        private DelegateCommand<Window> onMouseLeaveCommand;
        private DelegateCommand<Window> onMouseEnterCommand;
        private DelegateCommand<Window> onClosingCommand;
        private DelegateCommand onCheckedCommand;
        private bool isCheckedChanged;
        private IntPtr revitHandle;

        public ModelImproveViewModel()
        {
            Initialization();
        }

        /// <summary>
        /// This is public, so callers can reset the defaults. Calling it again also builds new
        /// command objects, and bindings made earlier keep the old ones.
        /// </summary>
        public void Initialization()
        {
            Title = "添加模型构件";
            CheckBoxContent = "创建混凝土材质";
            IsChecked = true;

            OnMouseLeaveCommand = new DelegateCommand<Window>(OnMouseLeave);
            OnMouseEnterCommand = new DelegateCommand<Window>(OnMouseEnter);
            OnClosingCommand = new DelegateCommand<Window>(OnClosing);
            OnCheckedCommand = new DelegateCommand(OnChecked);
        }

        private void OnMouseLeave(Window window)
        {
        }

        private void OnMouseEnter(Window window)
        {
        }

        private void OnClosing(Window window)
        {
        }

        private void OnChecked()
        {
        }

        static void OnUnloaded()
        {
        }

        /// <summary>
        /// Setters in this class store the value without raising PropertyChanged, so a bound view
        /// only sees values that are already present when the binding is evaluated.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string CheckBoxContent
        {
            get { return checkBoxContent; }
            set { checkBoxContent = value; }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        public DelegateCommand<Window> OnMouseLeaveCommand
        {
            get { return onMouseLeaveCommand; }
            set { onMouseLeaveCommand = value; }
        }

        public DelegateCommand<Window> OnMouseEnterCommand
        {
            get { return onMouseEnterCommand; }
            set { onMouseEnterCommand = value; }
        }

        public DelegateCommand<Window> OnClosingCommand
        {
            get { return onClosingCommand; }
            set { onClosingCommand = value; }
        }

        public DelegateCommand OnCheckedCommand
        {
            get { return onCheckedCommand; }
            set { onCheckedCommand = value; }
        }

        public bool IsCheckedChanged
        {
            get { return isCheckedChanged; }
            set { isCheckedChanged = value; }
        }

        public IntPtr RevitHandle
        {
            get { return revitHandle; }
        }
    }
}
