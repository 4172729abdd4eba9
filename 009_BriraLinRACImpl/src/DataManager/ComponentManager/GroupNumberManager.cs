using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager
{
    /// <summary>
    /// The group numbers of a project's components; the project data service loads and saves them.
    /// </summary>
    public class GroupNumberManager : IGroupNumberManager
    {
        public GroupNumberManager(IRevitModel revitModel)
        {
            GroupNumbers = GetDefaultGroupNumbers();
        }

        public IList<GroupNumber> GroupNumbers { get; set; }

        /// <summary>
        /// A new project has no group numbers.
        /// </summary>
        public IList<GroupNumber> GetDefaultGroupNumbers()
        {
            return new List<GroupNumber>();
        }
    }
}
