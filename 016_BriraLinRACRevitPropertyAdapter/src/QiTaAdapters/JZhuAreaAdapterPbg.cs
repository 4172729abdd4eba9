/*
 * Converts the thickness held in an element's extensible storage into one value under
 * GROSSPROPPBGPZDMMJ. The PM field set is tried first. PMThickness is multiplied by 6 when
 * ISMETRICLENGTH contains it, and by 2 when AllEquals matches it against THICKMWTZarray or
 * THICKMWLHarray. HS fields are read only if the PM set is absent, and HSThickness is always
 * multiplied by 6. A successful call returns a new TranslateProperty with that one entry;
 * otherwise the result is null.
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
    /// Exported for ComponentType.JianZhuMianJi with the code "PBG", with a separate instance per
    /// import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.JianZhuMianJi, "PBG")]
    public class JZhuAreaAdapterPbg : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件属性
        /// </summary>
        public TranslateProperty GetComponentProp(IElement element)
        {
            #region Check
            #region Check公制墙体
            // This needs all five PM fields. Having them blocks the HS fallback, even if the
            // thickness then matches nothing.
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
                    // Example: a thickness of 15 gives 90, written by ToString() in the current
                    // culture's number format.
                    properties.Add((Thickness * 6).ToString(), "GROSSPROPPBGPZDMMJ");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    // The factor is 2 here and in the next case, so a thickness of 15 gives 30.
                    properties.Add((Thickness * 2).ToString(), "GROSSPROPPBGPZDMMJ");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 2).ToString(), "GROSSPROPPBGPZDMMJ");
                    return properties;

                }
            }
            #endregion
            else
            {
                #region Check墙体
                // On this fallback path there is no table check, and the same × 6 factor as the
                // ISMETRICLENGTH case applies.
                if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 6).ToString(), "GROSSPROPPBGPZDMMJ");
                    return properties;


                }
                #endregion
                else
                {
                    return null;
                }
            }
            #endregion
            // Reached only when a PM thickness matched none of the checks.
            return null;
        }
    }
}
