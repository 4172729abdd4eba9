/*
 * Compares model-check results for de-duplication: two are equal when they reference the same
 * checked component and have equal messages.
 */
using System.Collections.Generic;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.Models
{
    public class CheckResultsDistinct : IEqualityComparer<IrregularInformation>
    {
        public bool Equals(IrregularInformation x, IrregularInformation y)
        {
            if (x.CheckedComponent == y.CheckedComponent && x.Message.Equals(y.Message)) return true;

            return false;
        }

        public int GetHashCode(IrregularInformation x)
        {
            // Hashing the message alone stays consistent with Equals, since equal results always
            // share a message.
            return x.Message.GetHashCode();
        }
    }
}
