/*
 * Returns the profession property for a KengCao component under the "AT" key through a
 * GetComponentProp override that hands the define to BasePropAdapter and returns its result
 * unchanged.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// NonShared tells MEF to create a new instance for every import rather than share one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.KengCao, "AT")]
    public class KengCaoAtAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        /// <summary>
        /// 重写方法
        /// </summary>
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            return base.GetComponentProp(i);
        }
    }
}
