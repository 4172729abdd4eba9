/*
 * Holds one row of the group conversion list: a checked flag, the group name, and the chosen
 * target type, each of which notifies bindings. It also keeps a per-row list of target types, a
 * list of group ids, and a static list shared by all rows.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert.ViewModels
{
    public class GroupDataViewModel: NotificationObject
    {
        public GroupDataViewModel()
        {
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            // The name is passed as a string, so it must be changed along with the property name.
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        private string _groupName;
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; RaisePropertyChanged("GroupName"); }
        }

        /// <summary>
        /// This static field is shared by every instance. Assigning it affects all rows at once.
        /// </summary>
        public static List<string> AllTargetBimTypes;

        private List<string> _targetBimTypes;
        public List<string> TargetBimTypes
        {
            get { return _targetBimTypes; }
            // The private setter lets only this class replace the list.
            private set { _targetBimTypes = value; }
        }

        private string _targetBimType;
        public string TargetBimType
        {
            get { return _targetBimType; }
            set { _targetBimType = value; RaisePropertyChanged("TargetBimType");}
        }

        private List<string> _groupUniqueIds;
        public List<string> GroupUniqueIds
        {
            get { return _groupUniqueIds; }
        }
    }

}
