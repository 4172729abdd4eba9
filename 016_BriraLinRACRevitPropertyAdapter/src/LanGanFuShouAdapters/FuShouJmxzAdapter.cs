/*
 * Registers a non-shared MEF adapter for the FuShou component type under the code "JMXZ",
 * implementing IRevitPropertyAdapter without a base class. GetComponentProp returns a new, empty
 * TranslateProperty.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

////////////////////////////
namespace BriraLin.RAC.RevitPropertyAdapter.LanGanFuShouAdapters
{
    /// <summary>
    /// 姝ゆ妸鏈夊洓绉嶅敖鏁涘竷灞炴?璁锋齿鍏秈绫伙紝姘寸矖钑堜娇鍦ㄥ笭甯冦舵浖寤讹紝鐢遍厤涔﹀璁鑻﹀竷灞炵壒娈婁綅缃?
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.FuShou, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouJmxzAdapter : IRevitPropertyAdapter
    {
        /// <summary>
        /// 鑾峰彇灞炴?
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The element is not read, so every input, including null, gives the same empty
            // result.
            return new TranslateProperty();
        }
     }
}
