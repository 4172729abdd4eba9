using System.Windows;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Cache;
using BriraLin.RAC.Core.DB.Entity;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Local;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.Property.ZaoJia;
using BriraLin.RAC.Core.DB.Quota;
using BriraLin.RAC.Core.DB.RevitObject;
using BriraLin.RAC.Core.Models.Database.Entity;
using BriraLin.RAC.Core.Services;
using BriraLin.RAC.Modeling.Core.ModelObject.Property;
using BriraLin.RAC.Modeling.Core.ModelObject.RevitObject;
using BriraLin.RAC.Modeling.Core.ProjectManagement;
using Microsoft.Practices.Prism.Events;
using BriraLin.GclZaojiaAPI.DB.Enum;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia.ViewModels
{
    /// <summary>
    /// Row for a feedback item: only the name comes from the wrapped property, every other column
    /// is empty or zero, and edits to Feature or Value are ignored.
    /// </summary>
    public class FeedbackPropertyViewModel : PropertyViewModel
    {
        private readonly ZaoJiaProperty zaoJiaProperty;

        public override QuantityType QuantityType
        {
            // Always 统称, so the base class reports HasItems as Collapsed for this row.
            get { return QuantityType.统称; }
        }
        public override string NumberText
        {
            get { return string.Empty; }
        }

        public override string Name
        {
            get
            {
                return zaoJiaProperty.Name;
            }
        }
        public override string Feature
        {
            get
            {
                return string.Empty;
            }
            set { }
        }

        public override string Unit
        {
            get
            {
                return string.Empty;
            }
        }

        public override double Value
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override double UnitPrice
        {
            get { return default(double); }
        }

        public override double Price
        {
            get { return default(double); }
        }


        public FeedbackPropertyViewModel(ZaoJiaProperty zaoJiaProperty)
        {
            this.zaoJiaProperty = zaoJiaProperty;
        }


    }
}
