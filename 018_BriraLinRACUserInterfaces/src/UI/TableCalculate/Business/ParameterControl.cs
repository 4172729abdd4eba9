using System.ComponentModel;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.Business
{
    /// <summary>
    /// The parameter window of the table calculation (TableParameterInputWindow): it opens over
    /// the table chosen and closes when its model is confirmed.
    /// </summary>
    public class ParameterControl
    {
        private TableParameterInputWindow window;

        public bool IsShow { get; set; }

        public bool IsBaseUseParameterInput { get; set; }

        public bool IsSelectComponents { get; set; }

        /// <summary>
        /// The table whose parameters the window shows.
        /// </summary>
        public TableInstance Table { get; set; }

        /// <summary>
        /// The parameter window, made by the add-in's container on first use, its model as its
        /// data context.
        /// </summary>
        public TableParameterInputWindow TableParameterInputControl
        {
            get
            {
                if (window == null)
                {
                    window = MefContainer.Container.GetExportedValue<TableParameterInputWindow>();
                    window.DataContext = window.TableParameterInputViewModel;
                    window.TableParameterInputViewModel.PropertyChanged += Confirmed;
                }
                return window;
            }
        }

        private void Confirmed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DialogResult" && window.TableParameterInputViewModel.DialogResult == true && window.IsVisible)
            {
                window.DialogResult = true;
            }
        }

        /// <summary>
        /// Shows the window over the table (modal); true when its parameters were confirmed.
        /// </summary>
        public bool? ShowDialog()
        {
            var input = TableParameterInputControl;
            input.TableParameterInputViewModel.Initialize(Table);
            var result = input.ShowDialog();
            IsShow = false;
            window = null;
            return result;
        }
    }
}
