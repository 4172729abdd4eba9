/*
 * Produces one value under GROSSPROPPBGHZZGXX from the thickness in an element's extensible
 * storage. GetComponentProp prefers the PM field set. It uses PMThickness × 3 + 200 when the
 * thickness is in ISMETRICLENGTH or matches THICKMWTZarray, and × 2 + 200 when it matches
 * THICKMWLHarray. The HS set is consulted only when the PM set is absent, and it always uses × 3 +
 * 200. A successful call returns a newly built TranslateProperty with that single entry; every
 * other case returns null.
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
    /// Exported for ComponentType.QiTaGouCao with the code "PBG". NonShared means each import gets
    /// a separate instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiTaGouCao, "PBG")]
    public class GouCaoAdapterPbg : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件属性
        /// </summary>
        public TranslateProperty GetComponentProp(IElement element)
        {
            #region Check
            #region Check公制墙体
            // All five PM fields have to be present; a partial set sends the element to the HS
            // check instead.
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
                    // The value is stored as text formatted by ToString() in the current culture.
                    // Example: a thickness of 25 gives 25 × 3 + 200 = 275.
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSPROPPBGHZZGXX");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSPROPPBGHZZGXX");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    // Here the factor is 2, so a thickness of 25 gives 250.
                    properties.Add((Thickness * 2 + 200).ToString(), "GROSSPROPPBGHZZGXX");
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
                    
                    // HS elements get no table check, so any HSThickness, including zero or a
                    // negative value, goes straight into the formula.
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSPROPPBGHZZGXX");
                    return properties;


                }
                #endregion
                else
                {
                    return null;
                }
            }
            #endregion
            // This line is reached only when the PM fields exist but no thickness check matched.
            return null;
        }
    }
}
