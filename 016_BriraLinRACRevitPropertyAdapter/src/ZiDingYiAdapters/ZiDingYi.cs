/*
 * Turns a Revit element into a TranslateProperty for custom point, face and line components. There
 * is one adapter class for each pairing of ComponentType and code string in its ComponentExport
 * attribute. The code strings MC and DGD each appear under both ZiDingYiMian and ZiDingYiXian, so
 * only the type and code together tell those classes apart. Each of the eight classes runs the
 * same sequence. It writes the component type into a new result, validates the element to get
 * parameter values and keys, fills a DianGJZB bag from the values, and copies the bag into the
 * result through the keys. Any failed step returns the result early without element properties.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.ZiDingYiAdapters
{
    #region 点 自定义点类型只有一个实例组件规则适配器
    /// <summary>
    /// 点 自定义点类型只有一个实例组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiDian, "NS")]
    public class ZiDingYiDianNsCalculator : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// The export ties this class to ComponentType.ZiDingYiDian with the code NS. The body is
        /// the same as that of every other adapter in this file.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            // This is called before validation so that a failed element still comes back tagged
            // with this adapter's ComponentType.
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            // This produces both dictionaries in one call. Nothing after it may run when it
            // returns false, because the later steps depend on these outputs.
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            // The third argument is null here, as it is in the validation call. This step reads
            // the parameter values, not their keys.
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }

        #endregion
    }
    #endregion

    #region 面 自定义面类型-面材组件规则适配器
    /// <summary>
    /// 面 自定义面类型-面材组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiMian, "MC")]
    public class ZiDingYiMianMcAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// This exports under ZiDingYiMian with code MC. ZiDingYiXianMcAdapter uses the same code
        /// under ZiDingYiXian.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            // A DianGJZB bag collects the values here even though this component is a face type.
            // Every adapter in this file uses the same bag type.
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            // The keys come from ValidateElement and the values from the bag. This is the only
            // place where element data is written into the result.
            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 面-平板式自定义面类型组件规则适配器
    /// <summary>
    /// 面-平板式自定义面类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiMian, "PBG")]
    public class ZiDingYiMianPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// The PBG code appears here for custom faces and also, in the decoration adapters, for
        /// floor decoration. The type in the export keeps the two apart.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            // If validation fails, the result carries only what ensureComponentType wrote. No
            // exception is raised here.
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 面-吊挂式自定义面类型组件规则适配器
    /// <summary>
    /// 面-吊挂式自定义面类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiMian, "DGD")]
    public class ZiDingYiMianDgdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// This exports under ZiDingYiMian with code DGD. ZiDingYiXianDgdAdapter uses the same code
        /// under ZiDingYiXian.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            // The bag is local to this call and is never stored on the adapter. With NonShared
            // creation, no state is kept between elements.
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 面-灰顶自定义面类型组件规则适配器
    /// <summary>
    /// 面-灰顶自定义面类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiMian, "HD")]
    public class ZiDingYiMianHdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// This exports under ZiDingYiMian with code HD, a code used by no other class in this
        /// file.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            // A false result here means the data could not be gathered. The bag is then discarded
            // and never reaches CreateEleBagProp.
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 线 自定义线类型MC 组件规则适配器
    /// <summary>
    /// 线 自定义线类型MC 组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiXian, "MC")]
    public class ZiDingYiXianMcAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// This is the line counterpart to ZiDingYiMianMcAdapter, with the same MC code, exported
        /// under ZiDingYiXian.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            // This step must follow a successful ValidateElement, because parameters is only
            // filled by that call.
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 线-地板式自定义线类型组件规则适配器
    /// <summary>
    /// 线-地板式自定义线类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiXian, "DIBG")]
    public class ZiDingYiXianDibgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// This exports under ZiDingYiXian with code DIBG, which appears only once in this file.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            // This step runs only after both checks have passed. Changing the order of the three
            // calls would hand CreateEleBagProp unfilled inputs.
            CreateEleBagProp(result, parameterKeys, elebag);

            return result;
        }
        #endregion
    }
    #endregion

    #region 线-吊挂式自定义线类型组件规则适配器
    /// <summary>
    /// 线-吊挂式自定义线类型组件规则适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiXian, "DGD")]
    public class ZiDingYiXianDgdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// This is the last of the eight adapters and follows the same sequence. Only the
        /// ZiDingYiXian type and DGD code in its export set it apart.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var result = new TranslateProperty();
            ensureComponentType(result, ComponentType);
            IDictionary<ParaType, string> parameters;
            IDictionary<ParaType, string> parameterKeys;
            if (!ValidateElement(ComponentType, f, null, FirmId, out parameters, out parameterKeys)) return result;
            var elebag = new DianGJZB();
            if (!GetEleBagData(ComponentType, f, null, parameters, elebag)) return result;

            CreateEleBagProp(result, parameterKeys, elebag);

            // The result is returned on success with both the component type and the element
            // properties from the bag.
            return result;
        }
        #endregion
    }
    #endregion
}
