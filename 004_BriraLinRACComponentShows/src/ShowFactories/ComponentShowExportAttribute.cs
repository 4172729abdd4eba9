/*
 * Marks a class as an MEF export whose metadata carries a ComponentType key and an integer
 * priority.
 */
using BriraLin.Framework.Factories;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ComponentShows.ShowFactories
{
    /// <summary>
    /// MetadataAttribute publishes Key and Priority as export metadata.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ComponentShowExportAttribute : ExportAttribute, IMetadataAttributeWithOneKey<ComponentType>
    {
        public ComponentType Key { get; set; }

        /// <summary>
        /// Defaults to 0 unless set as a named argument.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Leaves Key at its default value.
        /// </summary>
        public ComponentShowExportAttribute() { }

        public ComponentShowExportAttribute(Type type, ComponentType value) : base(type)
        {
            this.Key = value;
        }
    }
}
