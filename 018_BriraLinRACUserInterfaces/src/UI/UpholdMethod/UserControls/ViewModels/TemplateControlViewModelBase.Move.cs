namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels {
    /// <summary>
    /// The other half of the template grid's view model: moving the selected template up or down the list.
    /// </summary>
    public abstract partial class TemplateControlViewModelBase<TComponent, TTemplate> {
        protected virtual void DoMoveUpCommand() {
            MoveSelectedTemplate(-1);
        }

        protected virtual void DoMoveDownCommand() {
            MoveSelectedTemplate(1);
        }

        /// <summary>
        /// Moves the selected row by the offset when the new place is inside the list, then renumbers the
        /// rows and keeps the row selected.
        /// </summary>
        void MoveSelectedTemplate(int offset) {
            var selected = MethodTemplateSelectedItem;
            if (selected == null || MethodTemplateFlexDatas == null) return;

            int index = MethodTemplateFlexDatas.IndexOf(selected);
            int target = index + offset;
            if (index < 0 || target < 0 || target >= MethodTemplateFlexDatas.Count) return;

            MethodTemplateFlexDatas.Move(index, target);
            ReSortTemplateNum();
            MethodTemplateSelectedItem = selected;
        }
    }
}
