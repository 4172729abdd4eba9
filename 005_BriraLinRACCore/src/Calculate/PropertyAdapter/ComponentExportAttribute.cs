/*
 * A MEF export attribute that also publishes metadata. It registers the class under the given
 * contract type and, being a MetadataAttribute implementing IComponentMetadata, exposes
 * ComponentType and Code as export metadata that importers can filter on. Each constructor only
 * fills the two backing fields.
 */
using System;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// A class can carry this attribute only once, so each class has a single ComponentType and
    /// Code pair.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class ComponentExportAttribute : ExportAttribute, IComponentMetadata
    {
        private ComponentType _components;
        private string _domain;

        /// <summary>
        /// Leaves ComponentType at its enum default and Code null, and passes no contract type to
        /// the base.
        /// </summary>
        public ComponentExportAttribute() { }

        /// <summary>
        /// Omitted arguments give ComponentType.Null and an empty code.
        /// </summary>
        public ComponentExportAttribute(Type type, ComponentType componentType = ComponentType.Null, string code = "")
            : base(type)
        {
            _components = componentType;
            _domain = code;
        }

        /// <summary>
        /// The form some exports write their code in: an array whose first element is the code.
        /// </summary>
        public ComponentExportAttribute(Type type, ComponentType componentType, object[] codes)
            : this(type, componentType, codes != null && codes.Length > 0 ? (string)codes[0] : "")
        {
        }

        //组件类型
        public ComponentType ComponentType
        {
            get
            {
                return _components;
            }
            set
            {
                _components = value;
            }
        }

        //组件专业代码
        public string Code
        {
            get
            {
                return _domain;
            }
            set
            {
                _domain = value;
            }
        }

    }
}
