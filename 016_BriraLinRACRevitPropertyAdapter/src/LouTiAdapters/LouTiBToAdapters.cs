/*
 * Registers five property adapters for ComponentType.楼梯 components under the IRevitPropertyAdapter
 * contract, one for each key: PTBBH, PBT, LGBH, LH and FSBH. Each GetComponentProp builds a new
 * LouTiToAdapter and passes it the element along with the key from the class's own export
 * attribute. It returns that helper's TranslateProperty. The adapters hold no fields, and the
 * NonShared creation policy makes the composition container create a separate instance for each
 * request instead of reusing one.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    /// <summary>
    /// 楼梯PTBBH的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "PTBBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiPtbbhAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // A new helper is built on every call, so nothing carries over between elements or
            // between calls on the same adapter instance.
            var helper = new LouTiToAdapter();
            // This string must match the "PTBBH" key in the ComponentExport attribute above. If
            // the two differ, the adapter exported as PTBBH would return the property for some
            // other key.
            return helper.GetProp(f, "PTBBH");
        }
    }
    /// <summary>
    /// 楼梯PBT的适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "PBT")]
    public class LouTiPbtAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiToAdapter();
            // Follows the same pattern, with "PBT" repeating this class's export key, so a rename
            // has to change both places together.
            return helper.GetProp(f, "PBT");
        }
    }
    /// <summary>
    /// 楼梯LGBH的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "LGBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiLgbhAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiToAdapter();
            // Passes f to the helper unchanged, with no null or type check here; the helper
            // receives "LGBH", the key this class is exported under.
            return helper.GetProp(f, "LGBH");
        }
    }
    /// <summary>
    /// 楼梯LH的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "LH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiLhAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiToAdapter();
            // "LH" repeats the export key; change the attribute and this argument together.
            return helper.GetProp(f, "LH");
        }
    }
    /// <summary>
    /// 楼梯FSBH的适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯, "FSBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiFsbhAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 根据获取构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            var helper = new LouTiToAdapter();
            // The helper's TranslateProperty goes back to the caller as is, with no conversion or
            // fallback added at this level.
            return helper.GetProp(f, "FSBH");
        }
    }
}
