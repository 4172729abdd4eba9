using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Component.Types.Dao
{
    /// <summary>
    /// A prop type of a component class: the mark (Type2) the templates of that prop type carry.
    /// </summary>
    public class PropTypeItem
    {
        public string ComponentName { get; set; }

        public string PropType { get; set; }

        public string Type2 { get; set; }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Types.Dao.Defaults.Impl
{
    /// <summary>
    /// The prop types of the component classes.
    /// </summary>
    public class PropTypeItemDaoModelService
    {
        private readonly IList<PropTypeItem> items = new List<PropTypeItem>();

        public IList<PropTypeItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The prop type of this class and this prop type; null when there is none.
        /// </summary>
        public PropTypeItem GetRawModelByPropType(string componentName, string propType)
        {
            return items.FirstOrDefault(i => i.ComponentName == componentName && i.PropType == propType);
        }
    }
}
