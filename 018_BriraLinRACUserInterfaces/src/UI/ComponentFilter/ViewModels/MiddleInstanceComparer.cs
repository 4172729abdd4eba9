/*
 * Lets LINQ and hash collections treat MiddleModel items with the same Key as equal.
 */
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;
using System.Collections.Generic;


namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    public class MiddleInstanceComparer: IEqualityComparer<MiddleModel>
    {
        public bool Equals(MiddleModel a,MiddleModel b)
        {
            if (a.Key == b.Key)
                return true;
            return false;
        }

        public int GetHashCode(MiddleModel a)
        {
            // The hash comes from Property.InstanceProperty, so items with equal Keys must also
            // share it for lookups to match.
            return a.Property.InstanceProperty.GetHashCode();
        }
    }
}
