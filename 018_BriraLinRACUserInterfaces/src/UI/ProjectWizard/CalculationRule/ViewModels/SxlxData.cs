/*
 * Holds one name with a selection flag for binding, built on Prism's NotificationObject.
 */
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    public class SxlxData : NotificationObject
    {
        private bool isSelected;
        private string sxlxName;
        public bool IsSelected
        {
            set
            {
                // Compares before storing, so setting the same flag again raises no
                // PropertyChanged. The event is raised after the field is updated.
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    OnPropertyChanged(() => this.IsSelected);
                }
            }
            get
            {
                return this.isSelected;
            }
        }
        public string SxlxName
        {
            set
            {
                // Strings compare by value, so equal text over the current name is ignored.
                if (this.sxlxName != value)
                {
                    this.sxlxName = value;
                    OnPropertyChanged(() => this.SxlxName);
                }
            }
            get
            {
                return this.sxlxName;
            }
        }
    }
}
