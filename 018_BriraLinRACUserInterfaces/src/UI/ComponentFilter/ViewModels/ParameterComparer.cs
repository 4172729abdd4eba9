/*
 * Compares ParamaterItem values by Label alone, so a hash set or Distinct using it treats items
 * with the same Label as duplicates.
 */
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    /// 模型构件参数列表比较
    /// </summary>
    public class ParameterComparer : IEqualityComparer<ParamaterItem>
    {
        public bool Equals(ParamaterItem a, ParamaterItem c)
        {
            // A null item or null Label never matches anything, not even the same item.
            return a != null && c != null && a.Label != null && c.Label != null && a.Label == c.Label;
        }

        public int GetHashCode(ParamaterItem a)
        {
            // A null item and a null Label both hash to -1.
            return a == null || a.Label == null ? -1 : a.Label.GetHashCode();
        }
    }
}
