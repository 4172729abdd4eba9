/*
 * Computes four values, GROSSMCCLEP42 to GROSSMCCLEP45, for a QiTaPoDao element from the thickness
 * in its extensible storage. Each value is a multiplier times a thickness-dependent base, then ×
 * 3.14 / 206265. With the full PM field set, the base and multiplier depend on whether the
 * thickness is in ISMETRICLENGTH or matches THICKMWTZarray or THICKMWLHarray. Without that set,
 * the full HS set is used, with the ISMETRICLENGTH formula minus its + 15. Anything else returns
 * null.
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
    using BriraLin.RvtWrapper.Core.UI.Selection;
    #endregion

    /// <summary>
    /// Exported for ComponentType.QiTaPoDao under the code "MCCL", with a new instance per import.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiTaPoDao, "MCCL"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class PoDaoMCCLAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件属性
        /// </summary>
        public TranslateProperty GetComponentProp(IElement element)
        {
            #region Check
            #region Check公制墙体
            // All five PM fields are required. When they are present, the HS set is never
            // consulted.
            if (AdapterTools.ExtensibleStorageContains(element, new EntityField[]{
               new BIMAddinAssistant.EntityField("PMArea","double"),
               new BIMAddinAssistant.EntityField("PMVolume","double"),
               new BIMAddinAssistant.EntityField("PMLength","double"),
               new BIMAddinAssistant.EntityField("PMHeight","double"),
               new BIMAddinAssistant.EntityField("PMThickness","double")}))
            {
                
                double Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("PMThickness", "double"));
                // The first matching check selects the formula, so ISMETRICLENGTH wins over both
                // arrays.
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    // The base is 45 + 450 + 400 × (t + 15) / 900. It is multiplied by 16 for
                    // EP42, EP44 and EP45, and by 8 for EP43. With t = 20 the base is ≈ 510.56, so
                    // EP42 ≈ 510.56 × 16 × 3.14 / 206265 ≈ 0.1244 and EP43 ≈ 0.0622. The thickness
                    // is a double, so the divisions are floating-point.
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSMCCLEP42");
                    properties.Add((2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSMCCLEP43");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSMCCLEP44");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSMCCLEP45");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    // All four keys get the same value here, using multiplier 8 and base 845 − (t
                    // − 15) / 2. With t = 20 the base is 842.5 and each value is about 0.1026.
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 3.14 / 206265).ToString(), "GROSSMCCLEP42");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 3.14 / 206265).ToString(), "GROSSMCCLEP43");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 3.14 / 206265).ToString(), "GROSSMCCLEP44");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 3.14 / 206265).ToString(), "GROSSMCCLEP45");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    // The base is 765 − (t − 20) / 2 with multiplier 8, again the same for all
                    // four keys. With t = 20 the base is 765 and each value is about 0.0932.
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 3.14 / 206265).ToString(), "GROSSMCCLEP42");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 3.14 / 206265).ToString(), "GROSSMCCLEP43");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 3.14 / 206265).ToString(), "GROSSMCCLEP44");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 3.14 / 206265).ToString(), "GROSSMCCLEP45");
                    return properties;

                }
            }
            #endregion
            else
            {
                // Reached only when the PM set is incomplete. The HS thickness is not checked
                // against any table.
                if (AdapterTools.ExtensibleStorageContains(element, new EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    // There is no + 15 here. With t = 20 the base is ≈ 503.89 and EP42 ≈ 0.1227,
                    // against 0.1244 for the same thickness on the PM path.
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSMCCLEP42");
                    properties.Add((2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSMCCLEP43");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSMCCLEP44");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 3.14 / 206265).ToString(), "GROSSMCCLEP45");
                    return properties;


                }
                else
                {
                    return null;
                }
            }

            #endregion
            // Only a PM-tagged element whose thickness matched no check ends here.
            return null;
        }
    }
}
