/*
 * Computes one value, GROSSPROPLDPZDMMJ, from the thickness recorded in an element's extensible
 * storage and returns it in a fresh TranslateProperty. A full PM field set is preferred. Its
 * thickness gives × 3 + 200 when found in ISMETRICLENGTH or matched to THICKMWTZarray, and × 2 +
 * 200 when matched to THICKMWLHarray. Only without the PM set is the HS set tried, and HSThickness
 * always gives × 3 + 200. Anything else returns null.
 */
#region Namespaces

using System;
using System.Diagnostics.CodeAnalysis;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BIMAddinAssistant;
using BriraLin.RvtWrapper.Core.DB;
using System.Linq;

#endregion

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// Exported for ComponentType.LanBanHzzgxx under the code "HQDI"; each import receives its own
    /// instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LanBanHzzgxx, "HQDI")]
    public class LanBanAdapterHqdi : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取构件属性
        /// </summary>
        public TranslateProperty GetComponentProp(IElement element)
        {
            #region Check
            #region Check公制墙体
            // All five PM fields are required. Once they are present, the HS set is never
            // consulted, whatever the thickness turns out to be.
            if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("PMArea","double"),
               new BIMAddinAssistant.EntityField("PMVolume","double"),
               new BIMAddinAssistant.EntityField("PMLength","double"),
               new BIMAddinAssistant.EntityField("PMHeight","double"),
               new BIMAddinAssistant.EntityField("PMThickness","double")}))
            {
                
                double Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("PMThickness", "double"));
                // Checks run in order, and the first match decides the formula. Example: a
                // thickness of 10 gives 10 × 3 + 200 = 230.
                if (ConstantClass.ISMETRICLENGTH.Contains(Thickness))
                {
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSPROPLDPZDMMJ");
                    return properties;
                }
                else if (AllEquals(Thickness, ConstantClass.THICKMWTZarray))
                {
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSPROPLDPZDMMJ");
                    return properties;

                }

                else if (AllEquals(Thickness, ConstantClass.THICKMWLHarray))
                {
                    var properties = new TranslateProperty();
                    // Only this array case scales by 2, so a thickness of 10 gives 220 instead of
                    // 230.
                    properties.Add((Thickness * 2 + 200).ToString(), "GROSSPROPLDPZDMMJ");
                    return properties;

                }
            }
            #endregion
            else
            {
                #region Check墙体
                // Reached only when the PM set is incomplete. HS thickness goes into the formula
                // without any table check.
                if (AdapterTools.ExtensibleStorageContains(element, new BIMAddinAssistant.EntityField[]{
               new BIMAddinAssistant.EntityField("HSArea","double"),
               new BIMAddinAssistant.EntityField("HSVolume","double"),
               new BIMAddinAssistant.EntityField("HSLength","double"),
               new BIMAddinAssistant.EntityField("HSHeight","double"),
               new BIMAddinAssistant.EntityField("HSThickness","double")}))
                {
                    
                    var Thickness = AdapterTools.ExtensibleStorageGetValue<double>(element, new BIMAddinAssistant.EntityField("HSThickness", "double"));
                    var properties = new TranslateProperty();
                    properties.Add((Thickness * 3 + 200).ToString(), "GROSSPROPLDPZDMMJ");
                    // ToString() formats with the current culture, so a fractional result may
                    // carry a comma separator.
                    return properties;


                }
                #endregion
                else
                {
                    return null;
                }
            }
            #endregion
            // Only a PM-tagged element whose thickness matched none of the three checks returns
            // null here.
            return null;
        }
    }
}
