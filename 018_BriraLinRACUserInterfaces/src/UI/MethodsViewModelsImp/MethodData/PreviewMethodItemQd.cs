/*
 * Wraps a bill method item so a preview row can bind to read-only properties; each getter reads
 * straight from the wrapped item, so the row shows the item's current values rather than a copy
 * taken at construction.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// A bill method item as a preview row shows it.
    /// </summary>
    public class PreviewMethodItemQd
    {
        private readonly MethodItemQd item;

        public PreviewMethodItemQd(MethodItemQd item)
        {
            // A null item is replaced by a new one, so the getters below read a fresh item instead
            // of a null reference.
            this.item = item ?? new MethodItemQd();
        }

        public string Spell { get { return item.NumberText; } }

        public string Name { get { return item.Name; } }

        public string MaterCode { get { return item.NumberText; } }

        public string Unit { get { return item.Unit; } }

        public string AssignConversion { get { return item.Expression; } }

        public bool IsOutput { get { return item.IsInUse; } }

        /// <summary>
        /// True when the bill item has at least one quota item under it: two quota items give true,
        /// none give false.
        /// </summary>
        public bool IsExpand { get { return item.DeItems.Count > 0; } }
    }
}
