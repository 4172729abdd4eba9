/*
 * MEF export attribute whose public properties become export metadata, so a class is exported
 * under a type with a string role key and a priority.
 */
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ModelCheck.Impl
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class CodeExportAttribute : ExportAttribute, Framework.Factories.IMetadataAttributeWithOneKey<string>
    {
        public CodeExportAttribute()
        {
        }
        /// <summary>
        /// roleName defaults to empty, while the parameterless constructor leaves Key null.
        /// </summary>
        public CodeExportAttribute(Type exportType, string roleName = "")
            : base(exportType)
        {
            this.Key = roleName;
        }

        public string Key { get; private set; }

        public int Priority { get; set; }
        
    }
}
