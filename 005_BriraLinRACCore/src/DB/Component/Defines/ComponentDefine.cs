using System;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    /// <summary>
    /// Base for components; subclasses set Id themselves, since this class assigns nothing and a
    /// missing assignment leaves Guid.Empty.
    /// </summary>
    public partial class ComponentDefine
    {
        private readonly ComponentCategory m_category;

        public ComponentDefine()
        {
        }

        /// <summary>
        /// A define of the given category with the given Id, tied or not to a Revit element.
        /// </summary>
        public ComponentDefine(ComponentCategory category, Guid id, bool hasRvtElement)
        {
            m_category = category;
            Id = id;
            HasRvtElement = hasRvtElement;
        }

        public bool HasRvtElement { get; private set; }

        public Guid Id { get; set; }
        public Guid LayerId { get; set; }

        /// <summary>
        /// The define's name, unique within its layer.
        /// </summary>
        public string Name { get; set; }

        public string Remark { get; set; }
        public ComponentType TypeId { get; set; }

        /// <summary>
        /// The code the calculators know the component by: its name.
        /// </summary>
        public string Code
        {
            get { return Name; }
        }

        /// <summary>
        /// The type the define's components belong to (its TypeId).
        /// </summary>
        public ComponentType ParentType
        {
            get { return TypeId; }
        }

        /// <summary>
        /// The type of the define's components (its TypeId).
        /// </summary>
        public ComponentType ComponentType
        {
            get { return TypeId; }
        }

        /// <summary>
        /// What the define is (its remark).
        /// </summary>
        public string Description
        {
            get { return Remark; }
        }

        public virtual ComponentCategory GetCategory()
        {
            return m_category;
        }

        /// <summary>
        /// The components whose quantities the define combines, each under the name of its parent (a
        /// component group); empty when the define combines none.
        /// </summary>
        public System.Collections.Generic.IList<BriraLin.RAC.Core.DB.Common.QuantitiesCombinationItem> QuantitiesCombinationItems { get; set; } = new System.Collections.Generic.List<BriraLin.RAC.Core.DB.Common.QuantitiesCombinationItem>();
    }
}
