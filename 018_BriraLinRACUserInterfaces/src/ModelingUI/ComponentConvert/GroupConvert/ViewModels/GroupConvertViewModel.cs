/*
 * Initialize lists the document's groups, one row per group type, and replaces the Groups list so
 * that a bound view refreshes.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert.Uitls;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert.ViewModels
{
    /// <summary>
    /// 组转换窗口的ViewModel：文档中的每个组类型一行
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GroupConvertViewModel : NotificationObject
    {
        private IList<GroupDataViewModel> _groups = new List<GroupDataViewModel>();

        /// <summary>
        /// 组行，每个组类型一行
        /// </summary>
        public IList<GroupDataViewModel> Groups
        {
            get { return _groups; }
            // Only Initialize replaces the list; the change notice is raised when the list is
            // replaced, not when items inside it change.
            private set
            {
                _groups = value;
                RaisePropertyChanged(() => Groups);
            }
        }

        /// <summary>
        /// 读取文档中的组，同类型的组只列一次
        /// </summary>
        public void Initialize(Document document)
        {
            // Distinct keeps the first group of each set GroupTypeComparer deems equal, and a
            // document without groups yields an empty list.
            Groups = new FilteredElementCollector(document).OfClass(typeof(Group)).Cast<Group>()
                .Distinct(new GroupTypeComparer())
                .Select(group => new GroupDataViewModel { GroupName = group.GroupType.Name })
                .ToList();
        }
    }
}
