/*
 * Copies a custom face's stored 属性名称 value into one string child property. GetComponentProp runs
 * the base version and converts i.ExtStorage through CommCalcs into a PPExtStorage. It reads the
 * EnDictionary entry named by KMPointProperties.属性名称 and appends it unchanged under 自定义面 to this
 * adapter's ChildProps, then returns the adapter itself.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.Framework.Common.CLogger;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.CGI.CGInterface;
using BriraLin.RAC.Core.Message;
using BriraLin.RAC.Core.Calculate.GICalculate;
using BriraLin.RvtWrapper.Core;
using RvtWrapper;
using RvtWrapper.Element;
using Autodesk.Revit.DB;
using BriraLin.RAC.ProfessionPropertyAdapter.PreCalc;
using BriraLin.RAC.Core.Calculate.DrawingPlugin;
using BriraLin.RAC.Core.DB.Component.Assistant;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZiDingYiAdapters
{
    /// <summary>
    /// 自定义类型(自定义面->属性列表->属性名称[属性记录内容])
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.自定义面, "ZSXS")]
    public class ZiDingYiMianZsxsAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        #region 重载GetComponentProp方法
        /// <summary>
        /// 读取属性
        /// </summary>
        /// <param name="i">构建信息(出口参数)</param>
        /// <returns>返回属性列表</returns>
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            base.GetComponentProp(i);
            RvtWrapper.Property.PPExtStorage DicProp = CommCalcs.ExtensPropertyToDictionary(i.ExtStorage);
            // The key comes from KMPointProperties rather than the point adapters'
            // GKPointProperties, and the line type is 自定义面. Any exception from the lookup is not
            // caught here and reaches the caller.
            ProfessionProperty props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义面, ReinforceLineLevels.属性列表, "属性名称", DicProp.EnDictionary[KMPointProperties.属性名称.ToString()], false, false, ProfessionPropertyType.String);
            this.ChildProps.Add(props);
            return this;
        }
        #endregion
    }
}
