using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked;
using Res = BriraLin.RAC.UserInterfaces.Common.Properties.Resources;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent
{
    /// <summary>
    /// The check window's selection and saving: the check it runs, the items the service selects,
    /// and the hand-adjusted expression values kept when it closes.
    /// </summary>
    public partial class CheckComponentWindow
    {
        private readonly List<ExpressionItem> _expressionsForSaving = new List<ExpressionItem>();

        /// <summary>The check the window runs (none: the window closes without saving rule choices).</summary>
        public CheckType CurrentCheckType { get; set; }

        /// <summary>Whether the window works in bill-of-quantities (清单) mode.</summary>
        public bool IsQingDan
        {
            get { return CheckComponentViewModel.IsQd; }
        }

        public void SelectCalculateExpressionItem(CalculateExpressionItem item)
        {
            CheckComponentViewModel.SelectedExpression = item;
            ScrollToSelectedExpression();
        }

        public void SelectOutputExpressionItem(OutputExpressionItem item)
        {
            CheckComponentViewModel.SelectedOutputExpression = item;
        }

        /// <summary>Shows the first of the components the window holds a displayer for.</summary>
        public void SelectItemByComponent(IList<ModelInstance> components)
        {
            if (CheckComponentViewModel.ComponentInstanceDisplayers == null || components == null)
                return;
            var displayer = CheckComponentViewModel.ComponentInstanceDisplayers.FirstOrDefault(d => components.Contains(d.AssociatedComponentInstance));
            if (displayer != null)
                CheckComponentViewModel.SelectedDisplayer = displayer;
        }

        /// <summary>The expression items the user adjusted by hand.</summary>
        private void GainListForSaving()
        {
            _expressionsForSaving.Clear();
            _expressionsForSaving.AddRange(CheckComponentViewModel.ObservableCollectionExpression.Where(e => e.IsAdjusted));
            if (CheckComponentViewModel.SelectedOutputExpression != null && CheckComponentViewModel.SelectedOutputExpression.IsAdjusted)
                _expressionsForSaving.Add(CheckComponentViewModel.SelectedOutputExpression);
        }

        /// <summary>
        /// Keeps the adjusted values; an adjusted value that is not a number is refused (the window
        /// stays open on it).
        /// </summary>
        private bool SaveExpressions()
        {
            double value;
            var wrong = _expressionsForSaving.FirstOrDefault(e => !double.TryParse(e.AdjustValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value));
            if (wrong != null)
            {
                MessageBox.Show(Res.FormulaInputError, "提示信息");
                return false;
            }
            return true;
        }
    }

    public static class PropertyCheckedUserControlExtensions
    {
        /// <summary>Takes the property pane out of the window that holds it.</summary>
        public static void DisPosePropertyWindow(this PropertyCheckedUserControl control)
        {
            var panel = control.Parent as Panel;
            if (panel != null)
                panel.Children.Remove(control);
        }
    }
}
