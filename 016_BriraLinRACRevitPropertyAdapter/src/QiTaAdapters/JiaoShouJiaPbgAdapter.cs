/*
 * Builds six values for a JiaoShouJia element from its stored thickness and puts them all in one
 * new TranslateProperty. The PM field set is tried first. PMThickness is classified by
 * ISMETRICLENGTH, then THICKMWTZarray, then THICKMWLHarray, and each class has its own six
 * formulas. When the PM set is absent, the HS set is used with the same formulas as the
 * ISMETRICLENGTH class. Only XCMZMJ and TCYCMZMJ depend on the thickness; the four A and B values
 * change with the branch but are built from literals alone. Other elements get null.
 */
#region Namespaces

using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
#endregion

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// Exported for ComponentType.JiaoShouJia under the code "PBG". NonShared gives each import its
    /// own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.JiaoShouJia, "PBG")]
    public class JiaoShouJiaPbgAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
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
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    // Example with a thickness of 20: 2 × (20 × 3 + 200) = 520.
                    properties.Add((2*(Thickness * 3 + 200)).ToString(), "GROSSPBGJSJXCMZMJ");
                    // This wraps the previous value doubled, plus 48500 × 1.732 + 7500. For a
                    // thickness of 20 that is 2 × (520 + 84002 + 7500) = 184044.
                    properties.Add((2*(2*(Thickness * 3 + 200) + 48500*1.732+7500)).ToString(), "GROSSPBGJSJTCYCMZMJ");
                    // A1 and B1 differ only in their last addend, 4000 versus 2250 × 10 = 22500,
                    // and A2 and B2 differ in the same way. Each B value therefore exceeds its A
                    // value by 2 × 18500 = 37000. Here A1 = 2 × (252006 + 4000) = 512012.
                    properties.Add((2*(48500 * 1.732 * 3 + 4000)).ToString(), "GROSSPBGJSJA1MBWGJZSLQD");
                    properties.Add((2*(2 * 3.14 * 500 * 1 + 48500 * 1.732 * 2 + 7950 + 4000)).ToString(), "GROSSPBGJSJA2MBWGJZSLQD");
                    properties.Add((2 * (48500 * 1.732 * 3 + 2250*10)).ToString(), "GROSSPBGJSJB1MBWGJZSLQD");
                    properties.Add((2*(2 * 3.14 * 500 * 1 + 48500 * 1.732 * 2 + 7950 + 2250*10)).ToString(), "GROSSPBGJSJB2MBWGJZSLQD");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    properties.Add((2 * (Thickness * 3 + 200)).ToString(), "GROSSPBGJSJXCMZMJ");
                    // Unlike the ISMETRICLENGTH case, this adds 48500 × 1.414 with no + 7500 term.
                    // A thickness of 20 gives 2 × (1040 + 68579) = 139238.
                    properties.Add((2 * (2 * (Thickness * 3 + 200) + 48500 * 1.414)).ToString(), "GROSSPBGJSJTCYCMZMJ");
                    // This uses both the literal 1.414 and Math.Sqrt(2). The multipliers 7950 and
                    // 17950 set this branch apart from the THICKMWLHarray one, which uses 3750 and
                    // 9950. A1 here is 2 × (274316 + 7950 × √2 + 4000) ≈ 579118.
                    properties.Add((2 * (48500 * 1.414 * 2 + 7950 * Math.Sqrt(2) + 48500 * 1.414 * 2 + 4000)).ToString(), "GROSSPBGJSJA1MBWGJZSLQD");
                    properties.Add((2 * (2 * 314 * 1 + 25000 * 2 + 17950 * Math.Sqrt(2) + 4000)).ToString(), "GROSSPBGJSJA2MBWGJZSLQD");
                    properties.Add((2 * (48500 * 1.414 * 2 + 7950 * Math.Sqrt(2) + 48500 * 1.414 * 2 + 2250 * 10)).ToString(), "GROSSPBGJSJB1MBWGJZSLQD");
                    properties.Add((2 * (2 * 314 * 1 + 25000 * 2 + 17950 * Math.Sqrt(2) + 2250 * 10)).ToString(), "GROSSPBGJSJB2MBWGJZSLQD");

                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    // Only this branch scales the thickness by 2 instead of 3, so a thickness of
                    // 20 gives 2 × (40 + 200) = 480.
                    properties.Add((2 * (Thickness * 2 + 200)).ToString(), "GROSSPBGJSJXCMZMJ");
                    properties.Add((2 * (2 * (Thickness * 2 + 200) + 48500 * 1.414)).ToString(), "GROSSPBGJSJTCYCMZMJ");
                    properties.Add((2 * (48500 * 1.414 * 2 + 3750 * Math.Sqrt(2) + 48500 * 1.414 * 2 + 4000)).ToString(), "GROSSPBGJSJA1MBWGJZSLQD");
                    properties.Add((2 * (2 * 314 * 1 + 25000 * 2 + 9950 * Math.Sqrt(2) + 4000)).ToString(), "GROSSPBGJSJA2MBWGJZSLQD");
                    properties.Add((2 * (48500 * 1.414 * 2 + 3750 * Math.Sqrt(2) + 48500 * 1.414 * 2 + 2250 * 10)).ToString(), "GROSSPBGJSJB1MBWGJZSLQD");
                    properties.Add((2 * (2 * 314 * 1 + 25000 * 2 + 9950 * Math.Sqrt(2) + 2250 * 10)).ToString(), "GROSSPBGJSJB2MBWGJZSLQD");

                    return properties;

                }
            }
            #endregion
            else
            {
                #region Check墙体
                // This is the fallback for elements without the full PM set. Its six formulas
                // repeat the ISMETRICLENGTH ones, so both sets must be changed together to keep
                // the two paths in step.
                if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    properties.Add((2*(Thickness * 3 + 200)).ToString(), "GROSSPBGJSJXCMZMJ");
                    properties.Add((2*(2*(Thickness * 3 + 200) + 48500 * 1.732 + 7500)).ToString(), "GROSSPBGJSJTCYCMZMJ");
                    properties.Add((2*(48500 * 1.732 * 3 + 4000)).ToString(), "GROSSPBGJSJA1MBWGJZSLQD");
                    properties.Add((2*(2 * 3.14 * 500 * 1 + 48500 * 1.732 * 2 + 7950 + 4000)).ToString(), "GROSSPBGJSJA2MBWGJZSLQD");
                    properties.Add((2*(48500 * 1.732 * 3 + 2250 * 10)).ToString(), "GROSSPBGJSJB1MBWGJZSLQD");
                    properties.Add((2*(2 * 3.14 * 500 * 1 + 48500 * 1.732 * 2 + 7950 + 2250 * 10)).ToString(), "GROSSPBGJSJB2MBWGJZSLQD");
                    return properties;


                }
                #endregion
                else
                {
                    return null;
                }
            }
            #endregion
            // Only a PM-tagged element whose thickness matched none of the three checks gets here.
            return null;
        }
    }
}
