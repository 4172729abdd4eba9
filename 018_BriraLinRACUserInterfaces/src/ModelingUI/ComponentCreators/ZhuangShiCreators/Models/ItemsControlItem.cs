namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models
{
    /// <summary>
    /// Plain name and value pair with no change notification, so bindings do not see edits made
    /// after the item is displayed.
    /// </summary>
    public class ItemsControlItem
    {
        private string _name;
        private string _value;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>A finish kind a creator window offers as a toggle: its text, icon, colour and whether it is on.</summary>
        public bool IsChecked { get; set; }

        public System.Windows.Media.Brush ButtonForeground { get; set; }

        public string Text { get; set; }

        public string Logo { get; set; }
    }
}
