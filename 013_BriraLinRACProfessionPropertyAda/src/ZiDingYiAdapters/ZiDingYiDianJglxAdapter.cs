/*
 * Turns a custom point's stored structure-type code into one readable string child property.
 * GetComponentProp first runs the base version, then reads i.ExtStorage through CommCalcs into a
 * PPExtStorage. It looks up the 结构类型 entry in that object's EnDictionary and maps known codes such
 * as "KZ" to Chinese labels, while unknown codes pass through unchanged. The resulting
 * ProfessionProperty is appended to this adapter's own ChildProps. The adapter itself is then
 * returned, so callers read the new entry from the object they already hold.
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
using BriraLin.RAC.Core.DB.Component.Assistant;
using BriraLin.RAC.Core.Calculate.DrawingPlugin;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZiDingYiAdapters
{
    /// <summary>
    /// 自定义类型(自定义点->属性列表->结构类型[属性记录内容])
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.自定义点, "JGLX")]
    public class ZiDingYiDianJglxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        #region 重载GetComponentProp方法
        /// <summary>
        /// 读取属性
        /// </summary>
        /// <param name="i">构建信息(出口参数)</param>
        /// <returns>返回属性列表</returns>
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            // Base processing runs before anything is added here; its return value is ignored
            // because this object itself is returned at the end.
            base.GetComponentProp(i);
            // The stored extension data of i becomes a PPExtStorage, whose EnDictionary is read by
            // enum-name key in the switch below.
            RvtWrapper.Property.PPExtStorage DicProp = CommCalcs.ExtensPropertyToDictionary(i.ExtStorage);
            // This is assigned only inside the try, so if the lookup throws, it is still null when
            // it reaches the Add below.
            ProfessionProperty props = null;
            try
            {
                // The key is the enum member's name, "结构类型". String matching in a switch is
                // case-sensitive, so "kz" misses the "KZ" case and goes to default.
                switch (DicProp.EnDictionary[GKPointProperties.结构类型.ToString()])
                {
                    // Every case builds the same property (path prefix, 自定义点, 属性列表, name "结构类型",
                    // String type, both flags false) and differs only in the label.
                    // Path.Split('.')[0] keeps the text before the first dot, so "A.B" gives "A",
                    // and a Path with no dot is kept whole.
                    case "TZ":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "梯柱", false, false, ProfessionPropertyType.String);
                        break;
                    case "KZ":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "框柱", false, false, ProfessionPropertyType.String);
                        break;
                    case "L":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "梁", false, false, ProfessionPropertyType.String);
                        break;
                    case "KL":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "框架梁", false, false, ProfessionPropertyType.String);
                        break;
                    case "KZL":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "框架柱、梁", false, false, ProfessionPropertyType.String);
                        break;
                    case "TL":
                        // TL maps to the stair beam label 梯梁, so keep this pairing if the codes are
                        // reordered.
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "梯梁", false, false, ProfessionPropertyType.String);
                        break;
                    case "W":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "墙", false, false, ProfessionPropertyType.String);
                        break;
                    case "AZ":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "暗柱", false, false, ProfessionPropertyType.String);
                        break;
                    case "YBZ":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "约束边缘构件", false, false, ProfessionPropertyType.String);
                        break;
                    case "GBZ":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "构造边缘构件", false, false, ProfessionPropertyType.String);
                        break;
                    case "LL":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "连梁", false, false, ProfessionPropertyType.String);
                        break;
                    case "JLZ":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "剪力墙柱", false, false, ProfessionPropertyType.String);
                        break;
                    case "ZQ":
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", "砖墙", false, false, ProfessionPropertyType.String);
                        break;
                    // Unlisted codes are stored exactly as read, so "XYZ" stays "XYZ". A new code
                    // needs its own case only if it should display a label instead of the raw
                    // code.
                    default:
                        // The dictionary is read a second time here, rather than reusing the
                        // switch value, so this line repeats the same key lookup.
                        props = new ProfessionProperty(Path.Split('.')[0], ReinforceLineTypes.自定义点, ReinforceLineLevels.属性列表, "结构类型", DicProp.EnDictionary[GKPointProperties.结构类型.ToString()], false, false, ProfessionPropertyType.String);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to ExceptionBox.Show and written to the error log with a
                // message built from this class's name. Execution then continues on to the Add.
                ExceptionBox.Show(ex);
                LogManager.GetLogManager().WriteLog(LogType.ErrorLog, ex.ToString(), GlobalConstClassDefine.CS_PHONE_009(this.GetType().Name));
            }

            // This appends the single property built above to this object's ChildProps, which is
            // what callers see through the returned this.
            this.ChildProps.Add(props);
            return this;
        }
        #endregion
    }
}
