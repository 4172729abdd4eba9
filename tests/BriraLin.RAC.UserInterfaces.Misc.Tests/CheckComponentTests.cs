/*
 * Checks how OutputItemDetail turns an instance's stored analysis result into the check window's
 * value, expression text and detail lines. Each test builds a fresh wall whose TJ result holds a
 * net value and a deducted volume, then reads it through a different combination item.
 */
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Misc.Tests
{
    /// <summary>
    /// The component check window's output details: an output item's calculation and value read off the
    /// instance's analysis results.
    /// </summary>
    public class CheckComponentTests
    {
        /// <summary>
        /// The wall has one result under code TJ: a gross line and a deduction line, with the net
        /// Value 3.18 and VolumeZero 0.42. Here 6*0.2*3 = 3.6, 1*0.2*2.1 = 0.42, and 3.6 - 0.42 =
        /// 3.18.
        /// </summary>
        private static ModelInstance Wall()
        {
            var wall = new ModelInstance();
            wall.AnalysisStatus = new AnalysisStatus(wall, null);
            var volume = new InterResult("TJ", "6.000*0.200*3.000\r\n-1.000*0.200*2.100") { Value = 3.18 };
            volume.VolumeZero = 0.42;
            wall.AnalysisStatus.SetResult("TJ", volume);
            return wall;
        }

        [Fact]
        public void OutputDetailShowsTheInstancesCalculationLinesAndValue()
        {
            var item = new QuantitiesCombinationItem { Code = "TJ", Name = "体积", Unit = "m3" };

            var detail = new OutputItemDetail(Wall(), item, false, null);

            Assert.Equal(3.18, detail.DisplayValue, 6);
            Assert.Equal("6.000*0.200*3.000\r\n-1.000*0.200*2.100", detail.ExpressionLiteral);
            // The first detail entry is a collection with one item per expression line (two here),
            // and the third is the total with four decimals and the unit.
            Assert.Equal(2, ((System.Collections.ICollection)detail.OutputDetails[0]).Count);
            Assert.Equal("= 3.1800 m3", detail.OutputDetails[2]);
        }

        [Fact]
        public void WholeVolumeIsTheVolumeBeforeDeduction()
        {
            var item = new QuantitiesCombinationItem { Code = "TJ", FeatureName = FeatureName.VolumeMinusHDJ, PropertyType = PropertyMode.Whole };

            // Whole mode gives the volume before deduction, 3.18 + 0.42 = 3.6, while NetVolume
            // gives the stored value.
            Assert.Equal(3.6, new OutputItemDetail(Wall(), item, false, null).DisplayValue, 6);
            item.PropertyType = PropertyMode.NetVolume;
            Assert.Equal(3.18, new OutputItemDetail(Wall(), item, false, null).DisplayValue, 6);
        }

        [Fact]
        public void AnItemTheInstanceHasNoResultForShowsNothing()
        {
            // The wall has no result under MJ, so the detail shows zero and an empty expression
            // instead of failing.
            var detail = new OutputItemDetail(Wall(), new QuantitiesCombinationItem { Code = "MJ", Name = "面积" }, false, null);

            Assert.Equal(0.0, detail.DisplayValue);
            Assert.Equal(string.Empty, detail.ExpressionLiteral);
        }
    }
}
