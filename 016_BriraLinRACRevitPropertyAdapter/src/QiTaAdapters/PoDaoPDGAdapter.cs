/*
 * Computes GROSSPDGEP42 to GROSSPDGEP45 for a QiTaPoDao element from the thickness in its
 * extensible storage and returns them in a new TranslateProperty. Each value equals the matching
 * MCCL or PDCL formula in this document multiplied by an extra 1.414. The full PM field set is
 * tried first, with its thickness classified by ISMETRICLENGTH, THICKMWTZarray or THICKMWLHarray
 * in that order. If that set is absent, the full HS set is used. Elements with neither set, or
 * with an unmatched PM thickness, return null.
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
    /// Exported for ComponentType.QiTaPoDao under the code "PDG", with a separate instance created
    /// for each import.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiTaPoDao, "PDG"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class PoDaoPDGAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件属性
        /// </summary>
        public TranslateProperty GetComponentProp(IElement element)
        {
            #region Check
            #region Check公制墙体
            // The five PM fields must all be present. Their presence rules out the HS branch even
            // if the thickness then fails every check.
            if (AdapterTools.ExtensibleStorageContains(element, new EntityField[]{
               new BIMAddinAssistant.EntityField("PMArea","double"),
               new BIMAddinAssistant.EntityField("PMVolume","double"),
               new BIMAddinAssistant.EntityField("PMLength","double"),
               new BIMAddinAssistant.EntityField("PMHeight","double"),
               new BIMAddinAssistant.EntityField("PMThickness","double")}))
            {
                
                double Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("PMThickness", "double"));
                // Checks are tried in order, so a thickness in ISMETRICLENGTH takes this branch
                // even if it also satisfies an AllEquals check.
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    // The base is 45 + 450 + 400 × (t + 15) / 900, times 16 (8 for EP43), then ×
                    // 1.414 × (3.14 / 206265). The parenthesised ratio is computed first as one
                    // double. With t = 20 the base is ≈ 510.56, giving EP42 ≈ 0.1758 and EP43 ≈
                    // 0.0879.
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP42");
                    properties.Add((2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP43");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP44");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (((Thickness) + 15) / (2 * 450))) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP45");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    // All four keys share one value: 8 × (845 − (t − 15) / 2) × 1.414 × 3.14 /
                    // 206265. With t = 20 the base is 842.5 and the value is about 0.1451.
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP42");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP43");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP44");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 450 - 50 * (((Thickness) - 15) / (2 * 50)) + 350) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP45");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    // Base 765 − (t − 20) / 2 with multiplier 8, the same for all four keys. With
                    // t = 20 the value is about 0.1317.
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP42");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP43");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP44");
                    properties.Add((2 * 2 * 2 * 1 * (45 + 370 - 30 * (((Thickness) - 20) / (2 * 30)) + 350) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP45");
                    return properties;

                }
            }
            #endregion
            else
            {
                // Reached only when the PM set is incomplete. HSThickness is used without any
                // table check.
                if (AdapterTools.ExtensibleStorageContains(element, new EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    // Unlike the PM metric case there is no + 15. With t = 20 the base is ≈ 503.89
                    // and EP42 ≈ 0.1735, against 0.1758 for the same thickness on the PM path.
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP42");
                    properties.Add((2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP43");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP44");
                    properties.Add((2 * 2 * 2 * 2 * (45 + 450 + 400 * (Thickness / (2 * 450))) * 1.414 * (3.14 / 206265)).ToString(), "GROSSPDGEP45");
                    return properties;


                }
                else
                {
                    return null;
                }
            }

            #endregion
            // Only a PM-tagged element whose thickness matched none of the three checks reaches
            // this null.
            return null;
        }
    }
}
