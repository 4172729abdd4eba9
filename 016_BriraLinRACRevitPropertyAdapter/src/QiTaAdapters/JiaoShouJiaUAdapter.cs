/*
 * Fills one new TranslateProperty with nine values for a JiaoShouJia element: eight component
 * values plus a GROSSUJSJZZBM total. The element qualifies through the full PM field set,
 * classified by ISMETRICLENGTH, THICKMWTZarray or THICKMWLHarray in that order, or else through
 * the full HS field set. Every branch computes its values from literal numbers. The branches
 * differ only in the DCZZMZJ pair, which uses 0.44 in the ISMETRICLENGTH branch and 0.39 in the
 * other three. Elements with neither set, or with an unmatched PM thickness, get null.
 */
#region Namespaces

using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BIMAddinAssistant;
#endregion

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// Exported for ComponentType.JiaoShouJia under the code "U", with a separate instance for each
    /// import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.JiaoShouJia, "U")]
    public class JiaoShouJiaUAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件属性
        /// </summary>
        public TranslateProperty GetComponentProp(IElement element)
        {
            #region Check
            #region Check公制墙体
            if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("PMArea","double"),
               new BIMAddinAssistant.EntityField("PMVolume","double"),
               new BIMAddinAssistant.EntityField("PMLength","double"),
               new BIMAddinAssistant.EntityField("PMHeight","double"),
               new BIMAddinAssistant.EntityField("PMThickness","double")}))
            {
                
                double Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("PMThickness", "double"));
                // The order of the checks decides which branch runs, and with it whether the
                // DCZZMZJ pair uses 0.44 (this branch) or 0.39.
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    // 8.1 / 3.14 × 0.3134 ≈ 2.580 × 0.3134 ≈ 0.8085. The same expression reappears
                    // as the second term of the total.
                    properties.Add((8.1 / 3.14 * 0.3134).ToString(), "GROSSUJSJDSWYSDZZ");
                    // (8.1 / 206265)² ≈ 1.54e-9, and times 0.25 × 3.14 × 5250 ≈ 4121.25 this gives
                    // about 6.36e-6. double.ToString() writes values this small in exponent form,
                    // such as 6.36E-06.
                    properties.Add((0.25 * 3.14 * Math.Pow(8.1 / 206265, 2) * 1 * 5250).ToString(), "GROSSUJSJCSZZDZL");
                    // 0.59 / 6 × 0.6134 ≈ 0.0603.
                    properties.Add((0.59 / 6 * 0.6134).ToString(), "GROSSUJSJXJZMZJZZZMJ");
                    // About 8.67e-9: (0.59 / 206265)² ≈ 8.18e-12, times 0.05 × 3.14 × 6750 =
                    // 1059.75.
                    properties.Add((0.05 * 3.14 * Math.Pow(0.59 / 206265, 2) * 1 * 6750).ToString(), "GROSSUJSJXJZMZJGGZZL");
                    // 0.39 / 3 × 0.2134 ≈ 0.0277. The 6000-based term below comes to about 3.4e-9.
                    properties.Add((0.39 / 3 * 0.2134).ToString(), "GROSSUJSJXJZNZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6000).ToString(), "GROSSUJSJXJZNZJGGZZL");
                    // In this branch, 0.44 / 3 × 0.2134 ≈ 0.0313, and the following term is about
                    // 4.6e-9. The other three branches put 0.39 in both, giving about 0.0277 and
                    // 3.6e-9.
                    properties.Add((0.44 / 3 * 0.2134).ToString(), "GROSSUJSJDCZZMZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.44 / 206265, 2) * 1 * 6400).ToString(), "GROSSUJSJDCZZMZJGGZZL");
                    // The total adds up every term, the two small mass-style terms included:
                    // about 12.01.
                    properties.Add((8.1 * 3.14 * 0.3134 + 8.1 / 3.14 * 0.3134 + 0.59 * 6 * 0.6134 + 0.05 * 3.14 * Math.Pow(0.59 / 206265, 2) * 1 * 6750 + 0.39 * 3 * 0.2134 + 0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6000 + Math.Pow(0.39 / 3, 2) * 3.14 / 4 * 40 + 0.44 * 3 * 0.2134).ToString(), "GROSSUJSJZZBM");
                    
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    // Builds the same nine keys as the ISMETRICLENGTH branch. The values match it
                    // except for the DCZZMZJ pair.
                    var properties = new TranslateProperty();
                    properties.Add((8.1 / 3.14 * 0.3134).ToString(), "GROSSUJSJDSWYSDZZ");
                    properties.Add((0.25 * 3.14 * Math.Pow(8.1 / 206265, 2) * 1 * 5250).ToString(), "GROSSUJSJCSZZDZL");
                    properties.Add((0.59 / 6 * 0.6134).ToString(), "GROSSUJSJXJZMZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.59 / 206265, 2) * 1 * 6750).ToString(), "GROSSUJSJXJZMZJGGZZL");
                    properties.Add((0.39 / 3 * 0.2134).ToString(), "GROSSUJSJXJZNZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6000).ToString(), "GROSSUJSJXJZNZJGGZZL");
                    properties.Add((0.39 / 3 * 0.2134).ToString(), "GROSSUJSJDCZZMZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6400).ToString(), "GROSSUJSJDCZZMZJGGZZL");
                    // The total is computed from its own terms, not from the entries above. It
                    // adds 8.1 × 3.14 × 0.3134 ≈ 7.971, the 0.8085 term, and 0.59 × 6 × 0.6134 ≈
                    // 2.171. It also adds 0.39 × 3 × 0.2134 ≈ 0.250, 0.44 × 3 × 0.2134 ≈ 0.282,
                    // the 6750- and 6000-based tiny terms, and (0.39 / 3)² × 3.14 / 4 × 40 ≈
                    // 0.531. It keeps 0.44 in every branch.
                    properties.Add((8.1 * 3.14 * 0.3134 + 8.1 / 3.14 * 0.3134 + 0.59 * 6 * 0.6134 + 0.05 * 3.14 * Math.Pow(0.59 / 206265, 2) * 1 * 6750 + 0.39 * 3 * 0.2134 + 0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6000 + Math.Pow(0.39 / 3, 2) * 3.14 / 4 * 40 + 0.44 * 3 * 0.2134).ToString(), "GROSSUJSJZZBM");

                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    // This branch is identical to the THICKMWTZarray branch, value for value.
                    var properties = new TranslateProperty();
                    properties.Add((8.1 / 3.14 * 0.3134).ToString(), "GROSSUJSJDSWYSDZZ");
                    properties.Add((0.25 * 3.14 * Math.Pow(8.1 / 206265, 2) * 1 * 5250).ToString(), "GROSSUJSJCSZZDZL");
                    properties.Add((0.59 / 6 * 0.6134).ToString(), "GROSSUJSJXJZMZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.59 / 206265, 2) * 1 * 6750).ToString(), "GROSSUJSJXJZMZJGGZZL");
                    properties.Add((0.39 / 3 * 0.2134).ToString(), "GROSSUJSJXJZNZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6000).ToString(), "GROSSUJSJXJZNZJGGZZL");
                    properties.Add((0.39 / 3 * 0.2134).ToString(), "GROSSUJSJDCZZMZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6400).ToString(), "GROSSUJSJDCZZMZJGGZZL");
                    properties.Add((8.1 * 3.14 * 0.3134 + 8.1 / 3.14 * 0.3134 + 0.59 * 6 * 0.6134 + 0.05 * 3.14 * Math.Pow(0.59 / 206265, 2) * 1 * 6750 + 0.39 * 3 * 0.2134 + 0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6000 + Math.Pow(0.39 / 3, 2) * 3.14 / 4 * 40 + 0.44 * 3 * 0.2134).ToString(), "GROSSUJSJZZBM");
                    
                    return properties;

                }
            }
            #endregion
            else
            {
                #region Check墙体
                // Used only when the PM set is missing. Its values equal those of the
                // THICKMWTZarray branch rather than the ISMETRICLENGTH one, because its DCZZMZJ
                // pair again uses 0.39.
                if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    properties.Add((8.1 / 3.14 * 0.3134).ToString(), "GROSSUJSJDSWYSDZZ");
                    properties.Add((0.25 * 3.14 * Math.Pow(8.1 / 206265, 2) * 1 * 5250).ToString(), "GROSSUJSJCSZZDZL");
                    properties.Add((0.59 / 6 * 0.6134).ToString(), "GROSSUJSJXJZMZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.59 / 206265, 2) * 1 * 6750).ToString(), "GROSSUJSJXJZMZJGGZZL");
                    properties.Add((0.39 / 3 * 0.2134).ToString(), "GROSSUJSJXJZNZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6000).ToString(), "GROSSUJSJXJZNZJGGZZL");
                    properties.Add((0.39 / 3 * 0.2134).ToString(), "GROSSUJSJDCZZMZJZZZMJ");
                    properties.Add((0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6400).ToString(), "GROSSUJSJDCZZMZJGGZZL");
                    properties.Add((8.1 * 3.14 * 0.3134 + 8.1 / 3.14 * 0.3134 + 0.59 * 6 * 0.6134 + 0.05 * 3.14 * Math.Pow(0.59 / 206265, 2) * 1 * 6750 + 0.39 * 3 * 0.2134 + 0.05 * 3.14 * Math.Pow(0.39 / 206265, 2) * 1 * 6000 + Math.Pow(0.39 / 3, 2) * 3.14 / 4 * 40 + 0.44 * 3 * 0.2134).ToString(), "GROSSUJSJZZBM");


                    return properties;


                }
                #endregion
                else
                {
                    return null;
                }
            }
            #endregion
            // Reached only by a PM-tagged element whose thickness passed none of the three checks.
            return null;
        }
        
    }
}
