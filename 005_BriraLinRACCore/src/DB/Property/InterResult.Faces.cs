using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Misc;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// A result counted face by face: one sub result per face, and the range and side of each.
    /// </summary>
    public partial class InterResult
    {
        private readonly List<InterResult> _subItems = new List<InterResult>();
        private readonly List<double> _rangeResult = new List<double>();

        /// <summary>
        /// The results of the faces counted, in order.
        /// </summary>
        public List<InterResult> SubItems
        {
            get { return _subItems; }
        }

        /// <summary>
        /// For each face counted: its range, then its side.
        /// </summary>
        public List<double> RangeResult
        {
            get { return _rangeResult; }
        }

        /// <summary>
        /// The side of the face this result was counted on.
        /// </summary>
        public OUTC_Type Outc { get; set; }
    }
}
