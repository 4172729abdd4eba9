/*
 * Registered through its metadata for Mode.ManualQd, this converter makes no changes of its own
 * and passes the data straight to the base class's SetCalDbData.
 */
using System;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.Core;

namespace BriraLin.RAC.IOServices.SoftwareDataService.CalDataConverters.Impl
{
    [ConverterExport(typeof(IConverter), Mode.ManualQd)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ArcQdConverter : BaseConverter
    {
        public override void Convert(CalDbData CalDbData)
        {
            SetCalDbData(CalDbData);
        }
    }
}
