using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels
{
    /// <summary>
    /// The element the component check window shows: the pane lists its components' properties.
    /// </summary>
    public partial class PropertyCheckedPaneViewModel
    {
        private Element _currentSelectElement;

        public Element CurrentSelectElement
        {
            get { return _currentSelectElement; }
            set
            {
                _currentSelectElement = value;
                if (value == null)
                    ClearPaneDataSource();
                else
                    InitializePaneDataSource(new List<Element> { value });
            }
        }
    }
}
