using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalDefined
{
    /// <summary>
    /// Reads the feature page's tree.
    /// </summary>
    public static class CalControllerHelper
    {
        /// <summary>
        /// The types of the chosen features of the tree (at every depth, in tree order), added to the list
        /// given; the list is returned.
        /// </summary>
        public static List<ProjectFeatureType> FindFeatureItem(IList<ProjectFeatureItem> items, List<ProjectFeatureType> found)
        {
            foreach (var item in items)
            {
                if (item.IsChecked == true && !found.Contains(item.ProjectFeatureType))
                {
                    found.Add(item.ProjectFeatureType);
                }
                if (item.ChildNode != null)
                {
                    FindFeatureItem(item.ChildNode, found);
                }
            }
            return found;
        }
    }
}
