/*
 * Declares a MEF export attribute that attaches a ReportType key and a priority to a class as
 * export metadata, and a factory that the container creates once and shares under IReportFactory.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.Framework.Factories;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Factory
{
    #region Export Attribute
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ReportExportAttribute : ExportAttribute, IMetadataAttributeWithOneKey<ReportType>
    {
        public ReportExportAttribute()
        {
        }
        public ReportExportAttribute(Type contractType, ReportType key) : base(contractType)
        {
            this.Key = key;
        }

        public ReportType Key { get; set; }

        /// <summary>
        /// Neither constructor sets Priority, so it stays 0 unless the attribute usage assigns it
        /// as a named argument.
        /// </summary>
        public int Priority { get; set; }
    }
    #endregion

    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IReportFactory))]
    public class ReportFactory : FactoryWithOneKey<IReportProvider, ReportType>, IReportFactory
    {
        public ReportFactory()
        {
        }
    }
}
