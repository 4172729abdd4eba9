/*
 * Represents one parameter row in the parameter input window, exposing commands for focus and text
 * changes. Focus sets the window's description text according to which row is focused. A text
 * change either forwards the new value to the reference value source or rebuilds
 * NotExplicitParameterNames from the rows whose value is "0".
 */
namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels
{
    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.TableCalculate.Business;
    using BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// 组件参数实体视图模型类
    /// </summary>
    public class ParameterViewModel : ComponentParameter
    {
        private TableParameterInputViewModel _tableParameterInputViewModel;

        /// <summary>
        /// 表参数接口.
        /// </summary>
        private TableParameterInputViewModel TableParameterInputViewModel
        {
            // Falls back to a new, unattached view model only when null was passed to the
            // constructor.
            get { return _tableParameterInputViewModel ?? (_tableParameterInputViewModel = new TableParameterInputViewModel()); }
            set { _tableParameterInputViewModel = value; }
        }

        /// <summary>
        /// 获取焦点命令.
        /// </summary>
        public ICommand GotFocusCommand { get; private set; }

        /// <summary>
        /// 文本改变命令.
        /// </summary>
        public ICommand TextChangedCommand { get; private set; }

        /// <summary>
        /// 初始化参数窗口.
        /// </summary>
        /// <param name="tableParameterInputViewModel">参数窗口.</param>
        public ParameterViewModel(TableParameterInputViewModel tableParameterInputViewModel)
        {
            TableParameterInputViewModel = tableParameterInputViewModel;
            GotFocusCommand = new RacRelayCommand(ExecuteGotFocusCommand);
            TextChangedCommand = new RacRelayCommand(ExecuteTextChangedCommand);
        }

        /// <summary>
        /// 改变焦点时运行.
        /// </summary>
        private void ExecuteGotFocusCommand()
        {
            // Focus on the reference value source or base parameter row leaves the current
            // description unchanged.
            if (DisplayName == TableParameterInputViewModel.ReferenceValueSource.Name || DisplayName == TableParameterInputViewModel.BaseParameter.Name)
            {

                return;
            }
            if (DisplayName == Constants.ALLOOUTPUT)
            {
                TableParameterInputViewModel.WindowDescription = StringMacros.DescriptionAllOutput;
            }
            else if (DisplayName == Constants.BASENAME)
            {
                TableParameterInputViewModel.WindowDescription = StringMacros.DescriptionBaseOutput;
            }
            else
            {
                TableParameterInputViewModel.WindowDescription = StringMacros.DescriptionReturnValue;
            }
        }

        /// <summary>
        /// 文本改变时运行.
        /// </summary>
        private void ExecuteTextChangedCommand()
        {
            // The builder is local to each call, so NotExplicitParameterNames always reflects only
            // this call, replacing any earlier list.
            var builder = new StringBuilder();
            if (IsBase)
            {
                if (DisplayName == Constants.ALLOOUTPUT || DisplayName == Constants.BASENAME)
                {
                    // These two rows feed the reference value source directly and do not touch the
                    // name list.
                    TableParameterInputViewModel.ReferenceValueSource.Value = NewValue;
                    return;
                }
                if (TableParameterInputViewModel.SelectedParameterViewModels != null)
                {
                    // Every selected row sharing this display name takes this row's IsChecked;
                    // those rows' Names are joined with commas when the new value is "0". For
                    // example, two matching rows named A and B give "A,B"; any other value gives
                    // an empty string.
                    TableParameterInputViewModel.SelectedParameterViewModels.ForEach(i =>
                    {
                        if (i.DisplayName == DisplayName)
                        {
                            i.IsChecked = IsChecked;
                            if (NewValue == "0")
                            {
                                builder.Append(builder.Length != 0 ? "," + i.Name : i.Name);
                            }
                        }

                    });
                    TableParameterInputViewModel.NotExplicitParameterNames = builder.ToString();
                }
            }
            else
            {
                // The builder is empty here, so the result is just this row's Name for "0" and an
                // empty string otherwise.
                if (NewValue == "0")
                {
                    builder.Append(builder.Length != 0 ? "," + Name : Name);
                }
                TableParameterInputViewModel.NotExplicitParameterNames = builder.ToString();
            }
        }
    }
}
