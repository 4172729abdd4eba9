/*
 * Adjusts each building type model with the economic indicator values, then hands the data to the
 * base class step; it is registered for Mode.AutoDe. Each target's column name selects one
 * structural area or volume field on the model, and the target's value text is parsed into that
 * field. A model is stamped after its first adjustment, so its fields are not overwritten on later
 * runs.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.IOServices.SoftwareDataService.CalDataConverters.Impl
{
    [ConverterExport(typeof(IConverter), Mode.AutoDe)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ArcDeConverter : BaseConverter
    {
        public override void Convert(CalDbData CalDbData)
        {
            #region 给楼栋类型做经济指标修正
            if (CalDbData.BuildingTypeModels != null && CalDbData.BuildingTypeModels.Any())
            {
                CalDbData.BuildingTypeModels.ForEach(
                    i =>
                    {
                        // Targets are checked for each model; if there are none, no model is
                        // stamped, so a later call that has targets can still adjust it.
                        if (CalDbData.EconomicTargets != null && CalDbData.EconomicTargets.Any())
                        {
                            // Targets apply in list order, so when two share a column name the
                            // later value is the one kept.
                            CalDbData.EconomicTargets.ForEach(eco => AmendCalDbData(i, eco.ColumnName, eco.ConvertValue));
                            // Once set, this model skips every later Convert call.
                            i.EpsilonModifier = true;
                        }
                    });
            }
            #endregion
            // Runs even when there were no models or no targets to apply.
            SetCalDbData(CalDbData);
        }
        private void AmendCalDbData(BasicConversion basicConvert, string colName, string colValue)
        {
            if (!(basicConvert.EpsilonModifier == true))
            {
                // Empty text sets the field to null; otherwise double.Parse uses the current
                // culture and throws on non-numeric text, so "12.5" gives 12.5.
                double? val = colValue == string.Empty ? null : (double?)double.Parse(colValue);

                // An unlisted column name changes no field.
                switch (colName)
                {
                    case "结构楼板平米指标":
                        basicConvert.StructElementSlab = val;
                        break;
                    case "结构墙平米指标":
                        basicConvert.StructElementWall = val;
                        break;
                    case "结构柱平米指标":
                        basicConvert.StructElementColumn = val;
                        break;
                    case "结构梁平米指标":
                        basicConvert.StructElementBeam = val;
                        break;
                    case "结构楼板体积指标":
                        basicConvert.StructVolumeSlab = val;
                        break;
                    case "结构墙体积指标":
                        basicConvert.StructVolumeWall = val;
                        break;
                    case "结构柱体积指标":
                        basicConvert.StructVolumeColumn = val;
                        break;
                    case "结构梁体积指标":
                        basicConvert.StructVolumeBeam = val;
                        break;
                }
            }
        }
    }
}
