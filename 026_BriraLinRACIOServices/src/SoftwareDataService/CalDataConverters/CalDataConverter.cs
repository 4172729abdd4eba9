/*
 * Runs the conversion step on calculation data for a given mode. MEF supplies every converter
 * tagged with mode metadata, plus one export named "ArcQdDe" that is used when no tagged converter
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.IOServices.SoftwareDataService.CalDataConverters
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICalDataConverter))]
    public class CalDataConverter : ICalDataConverter
    {
        [ImportMany]
        private IEnumerable<Lazy<IConverter, IConverterMetaData>> converters;
        [Import("ArcQdDe")]
        private IConverter defaultConverter;

        public void CalDataConvert(Mode mode, CalDbData calDataSource)
        {
            // If several converters declare the same mode, only the first in import order runs;
            // Value creates it on first use.
            Lazy<IConverter, IConverterMetaData> lazyConverter = converters.Where(i => i.Metadata.DataSourceType == mode).FirstOrDefault();
            IConverter converter = lazyConverter == null ? null : lazyConverter.Value;
            if (converter == null)
                converter = defaultConverter;

            converter.Convert(calDataSource);
        }
    }
}
