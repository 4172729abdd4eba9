using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect
{
    public partial class MethodSelectViewModel
    {
        private bool contentsFilled;

        /// <summary>
        /// Fills the component types (the handler's, else the first, picked) and the library methods of the one
        /// picked; picking another type shows its methods.
        /// </summary>
        private void FillContents()
        {
            ComponentNameList = new List<string>(DataProvider.GetAllComponentTypeNames());
            var componentClass = methodHandler == null ? null : ComponentGroups.GetComponent(methodHandler.ComponentType);
            ComponentName = componentClass != null && ComponentNameList.Contains(componentClass.Name)
                ? componentClass.Name
                : ComponentNameList.FirstOrDefault();
            IsShowLibMethod();
            JudgeConditionVisibility = IsShowJudgeCondition ? Visibility.Visible : Visibility.Collapsed;
            if (!contentsFilled)
            {
                contentsFilled = true;
                PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "ComponentName")
                    {
                        IsShowLibMethod();
                        RaisePropertyChanged("LibEnable");
                    }
                };
            }
            RaisePropertyChanged("LibEnable");
        }

        /// <summary>
        /// The library is usable when the picked component type has methods in it.
        /// </summary>
        private void IsItemsEnabled()
        {
            blLibEnable = MethodNameList != null && MethodNameList.Count > 0;
        }

        private IComponentGroupManager ComponentGroups
        {
            get { return Singleton<IComponentGroupManager>.Instance; }
        }
    }
}
