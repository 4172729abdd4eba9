/*
 * A plain record that pairs an element with its name, id, category, description and an IsCutted
 * flag, with no logic.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.Models
{
    public class CutFailedElement
    {
        public IElement Element;
        public string Name;
        public string Id;
        public bool IsCutted;
        public string Category;
        public string Description;
    }
}
