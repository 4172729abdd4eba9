namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    public partial class SelectionManager
    {
        private ComponentSelection _selection;

        /// <summary>
        /// The selection as the choice-set pane reads it; its change event follows every fired change.
        /// </summary>
        public ComponentSelection Selection
        {
            get
            {
                if (_selection == null)
                {
                    _selection = new ComponentSelection(this);
                    SelectionChanged += (sender, e) => _selection.OnSelected(sender);
                }
                return _selection;
            }
        }
    }
}
