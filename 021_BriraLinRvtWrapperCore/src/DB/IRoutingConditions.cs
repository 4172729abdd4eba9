/*
 * Declares an ordered list of routing conditions that also carries an error level and a preferred
 * junction type. Conditions are appended, read back by index with GetNumberOfConditions as the
 * count, or cleared all at once.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IRoutingConditions : IDisposable
    {
        RoutingPreferenceErrorLevel ErrorLevel { get; set; }
        bool IsValidObject { get; }
        PreferredJunctionType PreferredJunctionType { get; set; }
        void AppendCondition(IRoutingCondition condition);
        void Clear();
        IRoutingCondition GetConditionAt(int index);
        int GetNumberOfConditions();
    }
}
