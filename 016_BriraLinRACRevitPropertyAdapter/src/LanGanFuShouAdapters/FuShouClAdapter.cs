/*
 * Registers, through MEF export attributes, a non-shared adapter for the FuShou component type
 * under the code "CL". GetComponentProp returns a new, empty TranslateProperty, and the class
 * inherits the geometry helpers of LanGanFuShouCommonAdapters without calling them.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

////////////////////////////
namespace BriraLin.RAC.RevitPropertyAdapter.LanGanFuShouAdapters
{
    /// <summary>
    /// 鑰冭檻鏂滄潌銆傞厤涔﹀璁鑻﹀竷灞炵壒娈婁綅缃戣繑鍥為浂銆傚瓨鍦ㄩ噸澶嶅崗璋冮棶棰樸?
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.FuShou, "CL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouClAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        /// <summary>
        /// 鑾峰彇灞炴?
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The element is never read, so every call returns an empty result, even when the
            // argument is null.
            return new TranslateProperty();
        }
    }
}
