/*
 * Turns a Revit element into a TranslateProperty for wall, floor and wall-group decoration
 * components. There is one adapter class for each pairing of ComponentType and code string named
 * in its ComponentExport attribute. All six classes run the same four steps in the same order: tag
 * the result with ComponentType, validate the element to get parameter values and their keys, fill
 * a fresh DianGJZB bag from the values, then write the bag into the result through the keys.
 * PartCreationPolicy NonShared makes MEF build a new adapter instance for each import.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.ZhuangShiAdapters
{
    #region 墙-平板式墙饰面材料组件规则适配器
    /// <summary>
    /// 墙-平板式墙饰面材料组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangMianZhuangShi, "ZFSM")]
    public class QiangMianZfsmAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
       
        /// <summary>
        /// Every path returns a non-null TranslateProperty. When validation or data collection
        /// fails, the caller gets the object exactly as ensureComponentType left it, with no
        /// element properties added.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            // This runs before any check, so both early returns below still carry whatever
            // ensureComponentType records for this adapter.
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            // The element goes in with a null third argument and the FirmId member. On false,
            // neither out dictionary is used and the method stops here.
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            // This is fed by parameters from the validation step. On false the partly filled bag
            // is dropped and never reaches the result.
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            // This needs both earlier steps to have succeeded: parameterKeys comes from
            // ValidateElement, and elebag was filled by GetEleBagData.
            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 墙-不饱和聚酯自定义墙饰面材料类型组件规则适配器
    /// <summary>
    /// 墙-不饱和聚酯自定义墙饰面材料类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangMianZhuangShi, "SYBW")]
    public class QiangMianSybwAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// These steps are the same as the wall ZFSM adapter's. The two classes differ only in the
        /// code string of their export attributes.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            // The bag is a DianGJZB here too, as in every adapter of this file, whatever the
            // decoration kind.
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 地-平板式饰面地材料组件规则适配器
    /// <summary>
    /// 地-平板式饰面地材料组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiMianZhuangShi, "ZFSM")]
    public class DiMianZfsmAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// This shares the ZFSM code string with the wall adapter but is exported under
        /// ComponentType.DiMianZhuangShi instead. The type and code are read as a pair.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            // A new bag is made on each call, so values gathered for an earlier element cannot
            // carry over into this one.
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion

    }
    #endregion

    #region 地-不饱和聚酯自定义地饰面材料类型组件规则适配器
    /// <summary>
    /// 地-不饱和聚酯自定义地饰面材料类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiMianZhuangShi, "SYBW")]
    public class DiMianSybwAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            // If this is false, parameters and parameterKeys are left unused and the bag is never
            // created.
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 地-平板粉刷层式地饰面材料类型组件规则适配器
    /// <summary>
    /// 地-平板粉刷层式地饰面材料类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiMianZhuangShi, "PBG")]
    public class DiMianPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            // Validation gets no extra context in the third argument, the same as every other
            // adapter here.
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion

    }
    #endregion

    #region 墙群-文化石组件规则适配器
    /// <summary>
    /// 墙群-文化石类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangQunZhuangShi, "ZFSM")]
    public class QiangQunZfsmAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            // The export pairs QiangQunZhuangShi with ZFSM, a code the wall and floor adapters
            // above also use under their own component types.
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            // Properties enter the result only at this step. Both early returns above skip it and
            // leave just the component type.
            CreateEleBagProp(result, parameterKeys, elebag);
        
            return result;
        }
        #endregion
    }
    #endregion
}
