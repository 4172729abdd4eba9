/*
 * Turns the thickness stored in an element's extensible storage into one value under
 * GROSSQITAJMXZHZZGXX and returns it in a new TranslateProperty. The PM field set is checked
 * first. Its thickness is scaled by 6 when ISMETRICLENGTH contains it, or by 2 when AllEquals
 * matches it against either thickness array. The HS fields are tried only if the PM set is absent,
 * and HSThickness is then always scaled by 6. Any other element yields null.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiTaGouCao, "JMXZ")]
    public class GouCaoAdapterJmxz : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件属性
        /// </summary>
        public TranslateProperty GetComponentProp(IElement element)
        {
            #region Check
            #region Check公制墙体
            // All five PM fields must exist. An element that has them never reaches the HS branch,
            // even when its thickness matches nothing here.
            if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("PMArea","double"),
               new BIMAddinAssistant.EntityField("PMVolume","double"),
               new BIMAddinAssistant.EntityField("PMLength","double"),
               new BIMAddinAssistant.EntityField("PMHeight","double"),
               new BIMAddinAssistant.EntityField("PMThickness","double")}))
            {
                
                double Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("PMThickness", "double"));
                // This is checked before the two arrays, so a value also listed in one of them
                // still gets the ×6 factor; a thickness of 20 would give 120.
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    // ToString() uses the current culture, so a fractional result may be written
                    // with a comma as the decimal separator.
                    properties.Add((Thickness * 6).ToString(), "GROSSQITAJMXZHZZGXX");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    // Example for this case and the THICKMWLHarray case: a thickness of 20 becomes
                    // 40.
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 2).ToString(), "GROSSQITAJMXZHZZGXX");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 2).ToString(), "GROSSQITAJMXZHZZGXX");
                    return properties;

                }
            }
            #endregion
            else
            {
                #region Check墙体
                if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 6).ToString(), "GROSSQITAJMXZHZZGXX");
                    return properties;


                }
                #endregion
                else
                {
                    return null;
                }
            }
            #endregion
            // Only a PM-tagged element whose thickness matched none of the three checks reaches
            // this line; every other path has already returned.
            return null;
        }
    }
}
