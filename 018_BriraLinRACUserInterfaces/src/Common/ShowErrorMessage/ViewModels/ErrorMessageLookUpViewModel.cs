/*
 * Backs a small dialog that shows one error description and reports when OK is pressed. The MEF
 * export is NonShared, so each import gets a fresh instance with its own text and result. A caller
 * supplies the text through Initialize. ButtonOKCommand, built in the constructor, sets
 * DialogResult to true and raises its change notification.
 */
using System.ComponentModel.Composition;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest; 

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels
{
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ErrorMessageLookUpViewModel : NotificationObject
    {
        public ErrorMessageLookUpViewModel()
        {
            // DelegateCommand is built without a can-execute check, so the OK button is always
            // enabled.
            ButtonOKCommand = new DelegateCommand(ButtonOKExecute);
        }

        /// <summary>
        /// 对话框结果字段
        /// </summary>
        bool? _dialogResult;
        /// <summary>
        /// 返回对话框结果 true:关闭 false:取消关闭
        /// </summary>
        public bool? DialogResult
        {
            // Null until OK is pressed. SetProperty raises a change only when the value differs,
            // so pressing OK again raises nothing.
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        /// <summary>
        /// 错误描述
        /// </summary>
        string _errorDescription;
        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrorDescription
        {
            get { return _errorDescription; }
            set { SetProperty(ref _errorDescription, value); }
        }

        /// <summary>
        /// 初始化ViewModel
        /// </summary>
        /// <param name="data"></param>
        public void Initialize(string data)
        {
            // Only the bound text is set, and a later call replaces it.
            ErrorDescription = data;
        }
        /// <summary>
        /// OK
        /// </summary>
        private void ButtonOKExecute()
        {            
            DialogResult = true;
        }
        /// <summary>
        /// OK ButtonCommand
        /// </summary>
        private DelegateCommand _carryCommand;
        /// <summary>
        /// OK ButtonCommand
        /// </summary>
        public DelegateCommand ButtonOKCommand
        {
            get { return _carryCommand; }
            private set
            {
                _carryCommand = value;
            }
        }
    }
}
