/*
 * Checks that LayerIndicatorColumn.GetLayerColumns builds one column per layer, in the order the
 * layers are given, with one value per component type taken from a callback. Calculated makes an
 * instance on a layer with a stored volume result, and the callback sums those volumes per type
 * and layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.ProviderHelper;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Calculation.Tests
{
    public class LayerStatisticsTests
    {
        /// <summary>
        /// Stores the volume under "volume" in the instance's AnalysisStatus, where the callback
        /// reads it back with GetResult.
        /// </summary>
        private static ModelInstance Calculated(ComponentType type, Layer layer, double volume)
        {
            var instance = new ModelInstance { ComponentDef = new ModelDefine(Guid.NewGuid().ToString(), layer.Id, type), AnalysisStatus = new AnalysisStatus() };
            instance.AnalysisStatus.SetResult("volume", new InterResult { Value = volume });
            return instance;
        }

        [Fact]
        public void QuantitiesAreTotalledPerComponentTypeInOneColumnPerLayerInLayerOrder()
        {
            var first = new Layer { Id = Guid.NewGuid(), Name = "1F" };
            var second = new Layer { Id = Guid.NewGuid(), Name = "2F" };
            var instances = new[]
            {
                Calculated(ComponentType.Qiang, first, 2.5), Calculated(ComponentType.Qiang, first, 1.5),
                Calculated(ComponentType.Zhu, first, 0.4), Calculated(ComponentType.Qiang, second, 3),
            };
            var types = new List<ComponentType> { ComponentType.Qiang, ComponentType.Zhu };

            // Traced: on 1F, Qiang is 2.5 + 1.5 = 4.0 and Zhu is 0.4; on 2F, Qiang is 3 and Zhu
            // has no instances, so its sum is 0.
            var columns = LayerIndicatorColumn<string>.GetLayerColumns(new List<Layer> { first, second }, types,
                (type, layer) => instances.Where(i => i.ComponentType == type && i.ComponentDef.LayerId == layer.Id)
                                          .Sum(i => i.AnalysisStatus.GetResult("volume").Value),
                layer => layer.Name);

            // ExtraInfo comes from the last argument, here the layer name.
            Assert.Equal(new[] { "1F", "2F" }, columns.Select(c => c.ExtraInfo));
            // Each column spans a single layer, since end minus start plus one is 1.
            Assert.Equal(new[] { 1, 1 }, columns.Select(c => c.EndLayerIndex - c.StartLayerIndex + 1));
            Assert.Equal(new[] { 4.0, 0.4 }, columns[0].IndicatorValues);
            // Values follow the order of the types list, Qiang then Zhu.
            Assert.Equal(new[] { 3.0, 0 }, columns[1].IndicatorValues);
        }
    }
}
