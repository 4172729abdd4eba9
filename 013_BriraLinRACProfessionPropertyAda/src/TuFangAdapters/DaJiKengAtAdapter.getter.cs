/*
 * Returns the profession property for a DaJiKeng component under the "AT" key by overriding
 * GetComponentProp, which passes the component define straight to BasePropAdapter and returns its
 * result unchanged.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// NonShared tells MEF to create a new instance for every import instead of sharing one across
    /// consumers.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "AT")]
    public class DaJiKengAtAdapter : BasePropAdapter, IProfessionPropertyAdapter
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
