using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas;

namespace BriraLin.RAC.Core.Common.Utils
{
    /// <summary>
    /// Selects the components the calculate-all dialog takes, in the add-in's selection (the panes follow it).
    /// </summary>
    public class SelectCalGraphicFactory
    {
        private readonly IList<ModelInstance> _instances;

        public SelectCalGraphicFactory(IEnumerable<ModelInstance> instances)
        {
            _instances = instances.ToList();
        }

        public void Select()
        {
            var selectionManager = MefContainer.Container.GetExportedValue<SelectionManager>();
            selectionManager.FireSelectionChangedEvent(this, new SelectionManager.SelectionChangedEventArgs { SelectedList = _instances });
        }
    }
}
