/*
 * Registers ten property adapters for ComponentType.楼梯 components under the IRevitPropertyAdapter
 * contract, keyed L, TKL, B, H, PTL, B1, H1, PTKL, B2 and H2. Each delegates to LouTiTyAdapter,
 * not the LouTiToAdapter used by the PTBBH group of keys. It passes the element and the key from
 * its own export attribute, then returns that helper's TranslateProperty. The adapters hold no
 * fields, and under the NonShared creation policy the container creates a separate instance for
 * each request.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    /// <summary>
    /// 楼梯L的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "L")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiLAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The helper is constructed per call and then discarded, so repeated calls on one
            // adapter share no state.
            var helper = new LouTiTyAdapter();
            // The string here must equal the key in this class's ComponentExport attribute.
            // Otherwise the adapter exported as L would hand back another key's property.
            return helper.GetProp(f, "L");
        }
    }

    /// <summary>
    /// 楼梯TKL的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "TKL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiTklAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiTyAdapter();
            // "TKL" and "PTKL" are separate keys with separate adapters, and each one passes only
            // its own string to the helper.
            return helper.GetProp(f, "TKL");
        }
    }

    /// <summary>
    /// 楼梯B的适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "B")]
    public class LouTiBAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiTyAdapter();
            // Requests only "B"; the B1 and B2 keys are served by their own adapters further down,
            // not by this one.
            return helper.GetProp(f, "B");
        }
    }

    /// <summary>
    /// 楼梯H的适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "H")]
    public class LouTiHAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiTyAdapter();
            // Requests only "H"; H1 and H2 have their own adapters, each passing its own key.
            return helper.GetProp(f, "H");
        }
    }

    /// <summary>
    /// 楼梯PTL的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "PTL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiPtlAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // A fresh LouTiTyAdapter again, matching every other adapter in this group, so no
            // instance reuse needs to be managed here.
            var helper = new LouTiTyAdapter();
            // f is forwarded without any check, so whatever the helper does with an unexpected
            // element applies to this adapter as well.
            return helper.GetProp(f, "PTL");
        }
    }

    /// <summary>
    /// 楼梯B1的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "B1")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiB1Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiTyAdapter();
            // "B1" repeats this class's export key; keep the two in step when renaming.
            return helper.GetProp(f, "B1");
        }
    }

    /// <summary>
    /// 楼梯H1的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "H1")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiH1Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiTyAdapter();
            // The helper's result is returned unchanged, with no conversion or default applied
            // here.
            return helper.GetProp(f, "H1");
        }
    }

    /// <summary>
    /// 楼梯PTKL的适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "PTKL")]
    public class LouTiPtklAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiTyAdapter();
            // "PTKL" must match the export key above; a mismatch would silently return the
            // property for a different key.
            return helper.GetProp(f, "PTKL");
        }
    }

    /// <summary>
    /// 楼梯B2的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "B2")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiB2Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiTyAdapter();
            // Same delegation, with the key "B2" taken from this class's own export attribute.
            return helper.GetProp(f, "B2");
        }
    }

    /// <summary>
    /// 楼梯H2的适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "H2")]
    public class LouTiH2Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiTyAdapter();
            // "H2" matches the export key, and the helper's TranslateProperty is passed straight
            // back to the caller.
            return helper.GetProp(f, "H2");
        }
    }
}
