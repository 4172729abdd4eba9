/*
 * Derives one value, keyed GROSSQITALDGHZZGXX, from an element's stored thickness and returns it
 * in a new TranslateProperty. With all five PM fields present, PMThickness becomes thickness × 3 +
 * 200 when it is in ISMETRICLENGTH or matches THICKMWTZarray. It becomes thickness × 2 + 200 when
 * it matches THICKMWLHarray. Without the PM set, the HS set is tried, and HSThickness always goes
 * through × 3 + 200. Elements with neither set get null.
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
    /// Exported for ComponentType.QiTaGouCao under the code "LDG". NonShared gives each import its
    /// own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiTaGouCao, "LDG")]
    public class GouCaoAdapterLdg : BasePropAdapter, IRevitPropertyAdapter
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
                // The first check that matches picks the formula. Example: a thickness of 20 gives
                // 20 × 3 + 200 = 260.
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSQITALDGHZZGXX");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSQITALDGHZZGXX");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    // Only this table uses a factor of 2, so a thickness of 20 gives 240 here,
                    // against 260 in the other two cases.
                    properties.Add((Thickness * 2 + 200).ToString(), "GROSSQITALDGHZZGXX");
                    return properties;

                }
            }
            #endregion
            else
            {
                #region Check墙体
                // This is tried only when the PM set is missing, so a PM-tagged element with an
                // unmatched thickness never falls back here.
                if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSQITALDGHZZGXX");
                    return properties;


                }
                #endregion
                else
                {
                    return null;
                }
            }
            #endregion
            // Only the PM branch can fall through to here, when its thickness matched no check.
            return null;
        }
    }
}
