/*
 * Declares one routing rule that names an MEP part id and holds criteria, which are counted by
 * NumberOfCriteria, read or removed by index, and added through AddCriterion. The rule also links
 * back to a RoutingPreferenceManager.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IRoutingPreferenceRule : IDisposable
    {
        string Description { get; }
        bool IsValidObject { get; }
        IElementId MEPPartId { get; }
        int NumberOfCriteria { get; }
	    IRoutingPreferenceManager RoutingPreferenceManager { get;}
        void AddCriterion(IRoutingCriterionBase criterion);
        IRoutingCriterionBase GetCriterion(int index);
        void RemoveCriterion(int index);
    }
}
