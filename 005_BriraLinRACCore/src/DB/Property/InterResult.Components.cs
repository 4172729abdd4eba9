using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        private IList<ComponentInstance> _resCompoents;

        /// <summary>The components a deduction found to take parts of the item, in the order found.</summary>
        public IList<ComponentInstance> ResCompoents
        {
            get { return _resCompoents ?? (_resCompoents = new List<ComponentInstance>()); }
        }
    }
}
