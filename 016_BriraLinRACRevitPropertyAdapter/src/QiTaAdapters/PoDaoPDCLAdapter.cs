/*
 * Produces four values, GROSSPDCLEP42 through GROSSPDCLEP45, for a QiTaPoDao element from its
 * stored thickness, all in one new TranslateProperty. Every value is a base built from the
 * thickness, times a multiplier, times 3.14 / 206265. The full PM field set is tried first, and
 * its thickness picks one of three formulas through ISMETRICLENGTH, THICKMWTZarray and
 * THICKMWLHarray in that order. Failing that set, the full HS set is used. Any other element, or
 * an unmatched PM thickness, yields null.
 */
namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    #region Namespaces
    using BIMAddinAssistant;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RvtWrapper.Core.DB;
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    #endregion

    /// <summary>
    /// Exported for ComponentType.QiTaPoDao under the code "PDCL"; NonShared gives each import a
    /// new instance.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiTaPoDao, "PDCL"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class PoDaoPDCLAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件属性
        /// </summary>
        public TranslateProperty GetComponentProp(IElement element)
        {
            #region Check
            #region Check公制墙体
            // Every one of the five PM fields must be present. Once they are, the HS branch is no
            // longer reachable for this element.
            if (AdapterTools.ExtensibleStorageContains(element, new EntityField[]{
               new BIMAddinAssistant.EntityField("PMArea","double"),
               new BIMAddinAssistant.EntityField("PMVolume","double"),
               new BIMAddinAssistant.EntityField("PMLength","double"),
               new BIMAddinAssistant.EntityField("PMHeight","double"),
               new BIMAddinAssistant.EntityField("PMThickness","double")}))
            {
                
                double Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("PMThickness", "double"));
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    // The base is 495 + 400 × (t + 15) / 900, times 16 for EP42, EP44 and EP45 and
                    // times 8 for EP43. With t = 30 the base is 515, giving EP42 ≈ 0.1254 and EP43
                    // ≈ 0.0627.
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSPDCLEP42");
                    properties.Add((2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSPDCLEP43");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSPDCLEP44");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSPDCLEP45");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    // One value is shared by all four keys: 8 × (845 − (t − 15) / 2) × 3.14 /
                    // 206265. With t = 15 the base stays at 845 and the result is about 0.1029.
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 3.14 / 206265).ToString(), "GROSSPDCLEP42");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 3.14 / 206265).ToString(), "GROSSPDCLEP43");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 3.14 / 206265).ToString(), "GROSSPDCLEP44");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 3.14 / 206265).ToString(), "GROSSPDCLEP45");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    // All four keys again get one value, from base 765 − (t − 20) / 2. With t = 80
                    // the base drops to 735 and the result is about 0.0895.
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 3.14 / 206265).ToString(), "GROSSPDCLEP42");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 3.14 / 206265).ToString(), "GROSSPDCLEP43");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 3.14 / 206265).ToString(), "GROSSPDCLEP44");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 3.14 / 206265).ToString(), "GROSSPDCLEP45");
                    return properties;

                }
            }
            #endregion
            else
            {
                // This fallback applies when the PM set is incomplete, and it takes any
                // HSThickness without a table check.
                if (AdapterTools.ExtensibleStorageContains(element, new EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    // Same shape as the ISMETRICLENGTH formulas but without the + 15. With t = 30
                    // the base is ≈ 508.33 and EP42 ≈ 0.1238, against 0.1254 on the PM path.
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSPDCLEP42");
                    properties.Add((2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSPDCLEP43");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSPDCLEP44");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSPDCLEP45");
                    return properties;


                }
                else
                {
                    return null;
                }
            }

            #endregion
            // This is reachable only from the PM branch, when no thickness check matched.
            return null;
        }
    }
}
