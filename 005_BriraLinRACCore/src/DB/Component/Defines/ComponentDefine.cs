using System;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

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

        /// <summary>What kind of definition it is, as the modelling screens class it.</summary>
        public DefineCategory Category { get; set; }

        /// <summary>The family the definition's elements are made of.</summary>
        public string FamilyName { get; set; }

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
        /// A define standing for the property of this number: its value and the value the project sets.
        /// </summary>
        public static ComponentDefine GetDefine(int propertyNumber)
        {
            return new ComponentDefine { Name = propertyNumber.ToString() };
        }

        public string StrValue { get; set; }

        public string StrProjectValue { get; set; }

        /// <summary>
        /// The define as the property it stands for: its name as the code, its value as the text.
        /// </summary>
        public static implicit operator ProfessionProperty(ComponentDefine define)
        {
            return define == null ? null : new ProfessionProperty(define.Name) { Name = define.Name, Text = define.StrValue };
        }

        /// <summary>
        /// The component types the define is of: its TypeId.
        /// </summary>
        public System.Collections.Generic.IList<ComponentType> GetComponentDefineTypes()
        {
            return new[] { TypeId };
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
