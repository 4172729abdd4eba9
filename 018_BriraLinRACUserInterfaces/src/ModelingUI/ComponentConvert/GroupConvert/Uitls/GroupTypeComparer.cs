/*
 * An equality comparer that treats two groups as equal when they share a group type id. Distinct
 * can use it to keep one group for each type.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert.Uitls
{
    public class GroupTypeComparer : IEqualityComparer<Group>
    {
        public bool Equals(Group x, Group y)
        {
            return x.GroupType.Id.IntegerValue == y.GroupType.Id.IntegerValue;
        }

        public int GetHashCode(Group obj)
        {
            // Equal type ids give equal hashes, as the Equals method requires.
            return obj.GroupType.Id.IntegerValue;
        }
    }
}
