/*
 * Holds one mapping row, a BIM name, a Revit key and a group name, and raises a change
 * notification whenever a property is set.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels
{
    public class ComponentDataViewModel : NotificationObject
    {
        #region 类属性
        private string bimName;
        public string BimName
        {
            get { return bimName; }
            set { bimName = value; RaisePropertyChanged("BimName"); }
        }

        private string revitKey;
        public string RevitKey
        {
            get { return revitKey; }
            set { revitKey = value; RaisePropertyChanged("RevitKey"); }
        }

        private string groupName;
        public string GroupName
        {
            get
            {
                // For display, null or "专业" both become "其他"; "墙" returns "墙". The stored value is
                // left unchanged, so the getter never returns null.
                if ( groupName == null || groupName == "专业" )
                {
                    return "其他";
                }

                return groupName;
            }
            set { groupName = value; RaisePropertyChanged("GroupName"); }
        }

        private string GetString(string name)
        {
            // Turns null into an empty string and passes any other value through unchanged.
            if (name == null)
            {
                return "";
            }

            return name;
        }
        #endregion

    }
}
