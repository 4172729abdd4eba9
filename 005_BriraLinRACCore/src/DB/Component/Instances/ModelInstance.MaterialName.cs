/*
 * Resolves the element's material ids through its document and joins the distinct, non-empty
 * material names with commas.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// The names of the element's materials, comma-separated; empty without an element.
        /// </summary>
        public string MaterialName
        {
            get
            {
                var element = Instance;
                // Without a document the ids can't be resolved, so the result is empty.
                if (element == null || element.Document == null)
                {
                    return string.Empty;
                }
                var ids = element.GetMaterialIds(false) ?? new List<IElementId>();
                // Ids that aren't named materials are dropped, and duplicate names keep their
                // first position, so A, B, A gives "A,B".
                return string.Join(",", ids.Select(id => element.Document.GetElement(id) as IMaterial)
                    .Where(m => m != null && !string.IsNullOrEmpty(m.Name)).Select(m => m.Name).Distinct());
            }
        }
    }
}
