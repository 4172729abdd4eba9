/*
 * A selectable tree node that carries a component type and a display name, and raises a
 * property-changed notification so bound views refresh.
 */
using System;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    public class ComponentTreeNode : SelectableTreeNode
    {
        private ComponentType typeId;
        public string IconSource
        {
            get
            {
                // No icon is ever supplied.
                return null;
            }

        }

        public ComponentType TypeID
        {
            get { return typeId; }
            set
            {
                typeId = value;
                OnPropertyChanged("TypeID");
            }
        }
         
        private String nodeName;
        public String NodeName
        {
            get { return nodeName; }
            set
            {
                // TypeID notifies on every set, but NodeName notifies only when the value differs.
                // The static String.Equals accepts nulls.
                if (!String.Equals(nodeName, value))
                {
                    nodeName = value;
                    OnPropertyChanged("NodeName");
                }
            }
        }
        
    }
}
