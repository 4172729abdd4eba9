/*
 * Exported under the contract name "ArcQdDe" with no mode metadata, this is the converter
 * CalDataConverter falls back to; it passes the data unchanged to SetCalDbData.
 */
using System;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.Core;

namespace BriraLin.RAC.IOServices.SoftwareDataService.CalDataConverters.Impl
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("ArcQdDe", typeof(IConverter))]
    public class ArcQdDeConverter : BaseConverter
    {
        public override void Convert(CalDbData CalDbData)
        {
            SetCalDbData(CalDbData);
        }
    }
}
