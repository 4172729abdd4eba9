/*
 * Compares MethodData values by delegating to their own Equals and GetHashCode, so hash sets or
 * Distinct calls given this comparer follow whatever equality MethodData itself defines.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service
{
    public class DeMethodComparer : IEqualityComparer<MethodData>
    {
        public bool Equals(MethodData methInfo1, MethodData methInfo2)
        {
            return methInfo1.Equals(methInfo2);
        }
        public int GetHashCode(MethodData methInfo)
        {
            return methInfo.GetHashCode();
        }
    }
}
