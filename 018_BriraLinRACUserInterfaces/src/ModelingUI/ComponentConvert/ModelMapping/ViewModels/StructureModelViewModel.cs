using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// A structure of a combination: the category item chosen for it.
    /// </summary>
    public class StructureModelViewModel : NotificationObject
    {
        private StructureCategoryViewModel _selectedCategoryItem = new StructureCategoryViewModel();

        public StructureCategoryViewModel SelectedCategoryItem
        {
            get { return _selectedCategoryItem; }
            set
            {
                _selectedCategoryItem = value;
                RaisePropertyChanged("SelectedCategoryItem");
            }
        }
    }

    /// <summary>
    /// A category item of a structure: the component group (the category) and the component type
    /// chosen in it.
    /// </summary>
    public class StructureCategoryViewModel : NotificationObject
    {
        private ComponentType _selectedComponentType;

        public StructureCategoryViewModel()
        {
            ComponentCategory = new ComponentCategoryItem();
        }

        public ComponentCategoryItem ComponentCategory { get; set; }

        public ComponentType SelectedComponentType
        {
            get { return _selectedComponentType; }
            set
            {
                _selectedComponentType = value;
                RaisePropertyChanged("SelectedComponentType");
            }
        }
    }

    /// <summary>
    /// A category of the combine-mapping window: a component group.
    /// </summary>
    public class ComponentCategoryItem
    {
        public ComponentGroupID Id { get; set; }

        public string Name { get; set; }
    }
}
