/*
 * Checks that the property adapters for column component types take a column's material from the
 * name of the element its material id points to. It also checks that a constructional column's
 * code is the element's unique id. Adapter gets a factory from Compose with the base adapter and
 * test factory types and asks it for the adapter of a type and code. Column builds fakes wired so
 * that the document hands back the material only for the exact id the column reports.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.PropertyAdapters.Tests
{
    /// <summary>
    /// Tests in the xUnit collection named MefContainer run one after another, not in parallel with
    /// each other.
    /// </summary>
    [Collection("MefContainer")]
    public class ZhuAdapterTests
    {
        private static IRevitPropertyAdapter Adapter(ComponentType type, string code)
        {
            // Compose is asked for a factory on every call, so no adapter is shared between test
            // cases.
            return Compose.Factory<IRevitPropertyAdapterFactory>(typeof(RevitPropertyAdapter.BasePropAdapter), typeof(TestRevitPropertyAdapterFactory),
                Compose.Definitions()).GetProduct(type, code);
        }

        /// <summary>A column made of the material named "C30", with the unique id "U1".</summary>
        private static IElement Column()
        {
            var materialId = Fake<IElementId>.Of(new Dictionary<string, Func<object[], object>>());
            // A fake's members are keyed by name, and property getters go under their get_ names.
            var material = Fake<IElement>.Of(new Dictionary<string, Func<object[], object>> { ["get_Name"] = a => "C30" });
            var document = Fake<IDocument>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetElement"] = a => ReferenceEquals(a[0], materialId) ? material : null,
            });
            return Fake<IElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Document"] = a => document,
                ["get_UniqueId"] = a => "U1",
                ["GetMaterialIds"] = a => new List<IElementId> { materialId },
            });
        }

        /// <summary>
        /// This covers one GouZaoZhu code and seven JalleRa codes, and each must read "C30".
        /// </summary>
        [Theory]
        [InlineData(ComponentType.GouZaoZhu, "B")]
        [InlineData(ComponentType.JalleRa, "B")]
        [InlineData(ComponentType.JalleRa, "HZDI")]
        [InlineData(ComponentType.JalleRa, "G")]
        [InlineData(ComponentType.JalleRa, "H")]
        [InlineData(ComponentType.JalleRa, "DGD")]
        [InlineData(ComponentType.JalleRa, "DIBG")]
        [InlineData(ComponentType.JalleRa, "PBG")]
        public void AColumnsMaterialIsTheNameOfItsMaterial(ComponentType type, string code)
        {
            Assert.Equal("C30", Adapter(type, code).GetComponentProp(Column()).Material);
        }

        [Fact]
        public void AConstructionalColumnsCodeIsItsUniqueId()
        {
            // Only the GouZaoZhu "B" adapter is checked for the code.
            Assert.Equal("U1", Adapter(ComponentType.GouZaoZhu, "B").GetComponentProp(Column()).ComponentCode);
        }
    }
}
