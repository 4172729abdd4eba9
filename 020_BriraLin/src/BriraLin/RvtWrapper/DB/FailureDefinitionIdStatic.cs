using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Exported as a shared MEF part: compares failure definition ids by the failure they name.
    /// </summary>
    [Export(typeof(IFailureDefinitionIdStatic))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FailureDefinitionIdStatic : IFailureDefinitionIdStatic
    {
        public bool IsEqual(IFailureDefinitionId p0, IFailureDefinitionId p1)
        {
            return p0 == null ? p1 == null : p1 != null && p0.Guid == p1.Guid;
        }
    }
}
