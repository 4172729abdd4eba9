/*
 * A category entry with a name, a construct-type code and two ids, where equality compares
 * ComponentId alone.
 */
using System;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models
{
    /// <summary>
    /// 构件分类对象
    /// </summary>
    public class CategoryItem : IEquatable<CategoryItem>
    {
        public string ItemName { get; set; }
        /// <summary>
        /// The code of the item's construct type.
        /// </summary>
        public string Code { get; set; }
        public ComponentType ComponentId { get; set; }
        public ConstructTypeID ConstructTypeID { get; set; }

        public bool Equals(CategoryItem other)
        {
            // Items with the same ComponentId are equal even when ItemName, Code or
            // ConstructTypeID differ.
            return other != null && ComponentId == other.ComponentId;
        }
    }
}
