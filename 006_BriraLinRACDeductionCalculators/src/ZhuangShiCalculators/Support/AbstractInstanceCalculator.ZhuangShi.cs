using System.Collections.ObjectModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Material.Sides;

namespace BriraLin.RAC.DeductionCalculators
{
    public abstract partial class AbstractInstanceCalculator
    {
        /// <summary>
        /// The sides of the component the calculator deducts from (none set: all).
        /// </summary>
        protected ObservableCollection<SideType> Faces { get; set; }

        /// <summary>
        /// The type of component the calculator deducts for.
        /// </summary>
        protected ComponentType TargetComponent { get; set; }
    }
}
