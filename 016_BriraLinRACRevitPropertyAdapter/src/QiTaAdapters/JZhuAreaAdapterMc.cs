/*
 * Computes one value under GROSSPROPMCHZMJ from an element's stored thickness and returns it in a
 * new TranslateProperty. When all five PM fields exist, PMThickness gives thickness × 4 + 400 if
 * ISMETRICLENGTH contains it. It gives thickness + 400 if AllEquals matches it against either
 * thickness array. Without the PM set, the five HS fields are checked, and HSThickness always
 * gives thickness × 4 + 400. A missing field set, or a PM thickness outside all three checks,
 * gives null.
 */
#region Namespaces

using System;
using System.ComponentModel.Composition;
using System.Linq;
using BIMAddinAssistant;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
#endregion

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// Registered for ComponentType.JianZhuMianJi with the code "MC", and created anew for each
    /// import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.JianZhuMianJi, "MC")]
    public class JZhuAreaAdapterMc : BasePropAdapter, IRevitPropertyAdapter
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
                // The first check that matches picks the formula, so ISMETRICLENGTH takes
                // precedence over both arrays.
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    // 200 * 2 adds 400. Example: a thickness of 20 gives 20 × 4 + 400 = 480.
                    properties.Add((Thickness * 4 + 200 * 2).ToString(), "GROSSPROPMCHZMJ");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    // The thickness is added without a factor here, so 20 gives 420. The
                    // THICKMWLHarray case below produces the same value.
                    properties.Add((Thickness + 200 * 2).ToString(), "GROSSPROPMCHZMJ");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    properties.Add((Thickness + 200 * 2).ToString(), "GROSSPROPMCHZMJ");
                    return properties;

                }
            }
            #endregion
            else
            {
                #region Check墙体
                // This is reached only when the PM set is incomplete, and the HS thickness gets no
                // table check.
                if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 4 + 200 * 2).ToString(), "GROSSPROPMCHZMJ");
                    return properties;


                }
                #endregion
                else
                {
                    return null;
                }
            }
            #endregion
            // Only a PM-tagged element whose thickness failed all three checks ends here.
            return null;
        }
    }
}
