using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels
{
    /// <summary>
    /// The parameter window's model: a pile table's count and the sizes its calculators read
    /// (LENGTH, WIDTH, THICKNESS, HEIGHT among its analysis properties); confirming writes them
    /// back to the table.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TableParameterInputViewModel : NotificationObject
    {
        private static readonly string[][] Sizes =
        {
            new[] { "长度", "LENGTH" }, new[] { "宽度", "WIDTH" }, new[] { "厚度", "THICKNESS" }, new[] { "高度", "HEIGHT" }
        };

        private TableInstance table;
        private bool? dialogResult;
        private string count;

        public TableParameterInputViewModel()
        {
            Parameters = new ObservableCollection<ComponentParameter>();
            ConfirmCommand = new DelegateCommand(Confirm);
        }

        /// <summary>
        /// True once the parameters were confirmed: the window closes.
        /// </summary>
        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        /// <summary>
        /// The number of piles the table stands for.
        /// </summary>
        public string Count
        {
            get { return count; }
            set
            {
                count = value;
                RaisePropertyChanged(() => Count);
            }
        }

        public ObservableCollection<ComponentParameter> Parameters { get; private set; }

        public ICommand ConfirmCommand { get; private set; }

        /// <summary>
        /// Shows the table's count and sizes (a size it has none of shows 0).
        /// </summary>
        public void Initialize(TableInstance tableInstance)
        {
            table = tableInstance;
            DialogResult = null;
            Count = table.TableCount.ToString(CultureInfo.InvariantCulture);
            Parameters.Clear();
            foreach (var size in Sizes)
            {
                var property = table.AnalysisProperty[size[1]];
                Parameters.Add(new ComponentParameter
                {
                    Name = size[0],
                    ParameterCode = size[1],
                    Unit = "m",
                    ParameterValue = (property == null ? 0 : property.Value).ToString(CultureInfo.InvariantCulture)
                });
            }
        }

        /// <summary>
        /// Writes the count and the sizes that read as numbers back to the table.
        /// </summary>
        private void Confirm()
        {
            int tableCount;
            if (int.TryParse(Count, NumberStyles.Integer, CultureInfo.InvariantCulture, out tableCount))
            {
                table.TableCount = tableCount;
            }
            foreach (var parameter in Parameters)
            {
                double value;
                if (double.TryParse(parameter.ParameterValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    table.AnalysisProperty[parameter.ParameterCode] = new AnalysisProperty(parameter.ParameterCode) { Value = value };
                }
            }
            DialogResult = true;
        }
    }
}
