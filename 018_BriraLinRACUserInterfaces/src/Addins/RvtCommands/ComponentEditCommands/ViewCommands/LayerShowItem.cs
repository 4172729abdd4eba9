using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// How the layer display shows a category: hidden, or dimmed (half transparent).
    /// </summary>
    public enum LayerShowFlag
    {
        DimCategory,
        HideCategory
    }

    /// <summary>
    /// A category of the document in the layer display: whether it is shown, how, and its
    /// elements.
    /// </summary>
    public class LayerShowItem
    {
        public LayerShowItem(Category category, List<ElementId> elementIds)
        {
            this.CategoryId = category.Id;
            this.CategoryName = category.Name;
            this.ElementIds = elementIds;
        }

        public ElementId CategoryId { get; private set; }

        public string CategoryName { get; private set; }

        public bool IsChecked { get; set; }

        public bool IsHidden { get; set; }

        public LayerShowFlag Flag
        {
            get { return this.IsHidden ? LayerShowFlag.HideCategory : LayerShowFlag.DimCategory; }
        }

        public List<ElementId> ElementIds { get; private set; }
    }
}
