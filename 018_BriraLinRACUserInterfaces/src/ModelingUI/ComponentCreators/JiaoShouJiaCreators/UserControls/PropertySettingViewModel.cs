/*
 * Supplies the property rows for the settings grid. InitializeDataSource asks the imported group
 * manager for the component type's properties and wraps each shown, editable one in a row view
 * model. GroupManager must be imported before that call.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.UserControls
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class PropertySettingViewModel : NotificationObject
    {
        private IList<DisplayerPropertyViewModel> _dataSource;

        [Import]
        public IComponentGroupManager GroupManager
        {
            get;
            set;
        }

        public PropertySettingViewModel()
        {
        }

        public IList<DisplayerPropertyViewModel> DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
                // The change notice lets a bound grid pick up the new list, since rows are
                // replaced as a whole rather than edited in place.
                RaisePropertyChanged(() => DataSource);
            }
        }

        public void InitializeDataSource(ComponentType componentType, IList<string> processLogicCodes)
        {
            // A null answer becomes an empty list, so the grid shows no rows instead of failing.
            var properties = GroupManager.GetProperties(componentType) ?? new List<PropertyItem>();
            // Only the shown, editable properties of the component type become rows.
            DataSource = properties.Where(property => property.Visiable && property.Editable).Select(property =>
            {
                // Of three properties where one is hidden and one read-only, one row is created,
                // with no value entered yet.
                return new DisplayerPropertyViewModel(property);
            }).ToList();
        }
    }
}
