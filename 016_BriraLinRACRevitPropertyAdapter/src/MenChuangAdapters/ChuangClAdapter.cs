/*
 * A MEF part exported as IRevitPropertyAdapter for window components under the key "CL"; the
 * NonShared creation policy gives every import its own new instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 窗cl窗高属性处理
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Window, "CL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChuangClAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Whatever element is passed, including null, the result is null, so a caller gets no
            // TranslateProperty from this adapter.
            return null;
        }
    }
}
