/*
 * Pairs an analysis property with the solids it is analysed against and derives bounding boxes
 * from those solids. One constructor obtains the solids from RenderSolidData; the other takes them
 * directly and uses an empty list when none are given. ControlSolidsOutlines builds its boxes on
 * demand from whatever InterSolids holds.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public partial class AnalysisPropertyInterSolids
    {
        public AnalysisProperty AnalysisProperty { get; private set; }
        public IList<ISolid> InterSolids { get; private set; }

        public AnalysisPropertyInterSolids(AnalysisProperty analysisProperty)
        {
            AnalysisProperty = analysisProperty;
            InterSolids = RenderSolidData(analysisProperty);
        }

        /// <summary>
        /// The property with the solids it is analysed against.
        /// </summary>
        public AnalysisPropertyInterSolids(AnalysisProperty analysisProperty, IList<ISolid> interSolids)
        {
            AnalysisProperty = analysisProperty;
            // A null list becomes an empty one, so ControlSolidsOutlines can enumerate without a
            // null check.
            InterSolids = interSolids ?? new List<ISolid>();
        }

        /// <summary>
        /// The boxes around the solids.
        /// </summary>
        public IEnumerable<RangeBox> ControlSolidsOutlines
        {
            get
            {
                // The query is deferred and runs again on each enumeration. Null solids are
                // dropped before GetBoundingBox is called, and any box FromBoundingBox returns as
                // null is dropped too.
                return InterSolids.Where(s => s != null).Select(s => RangeBox.FromBoundingBox(s.GetBoundingBox())).Where(b => b != null);
            }
        }
    }
}
