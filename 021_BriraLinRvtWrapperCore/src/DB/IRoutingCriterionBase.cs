/*
 * Declares a routing criterion that can be compared with another through IsEqual.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IRoutingCriterionBase : IDisposable
    {
        #region
        bool IsValidObject { get; }
        bool IsEqual(IRoutingCriterionBase criterion);
        #endregion
    }
}
