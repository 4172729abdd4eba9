/*
 * Defines fourteen property adapters, each tagged with ComponentExport under component type G and
 * its own short key, and each creating a new instance per import because of the NonShared creation
 * policy. Twelve of them derive from LanGanFuShouCommonAdapters, and their GetComponentProp
 * returns null. The two that don't, keyed DYJ and CSJ, read one text property from the element.
 * Each then returns a TranslateProperty holding a single string Property whose value is one of two
 * fixed options, chosen by whether that text equals "中等".
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.LanGanFuShouAdapters
{
    /// <summary>
    /// The first twelve classes share one pattern and differ only in their export key: CGJMXZ,
    /// QSJMXZ, ZJJMXZ and ZZJMXZ here, then the CL and LH groups below.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "CGJMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanCgjmxzAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        /// <summary>
        /// Ignores the element and returns null, so this adapter yields no TranslateProperty of its
        /// own.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }

    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "QSJMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanQsjmxzAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "ZJJMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanZjjmxzAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "ZZJMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanZzjmxzAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }


    /// <summary>
    /// Same null-returning pattern as above, for the CL, QSCL, ZJCL and ZZCL keys.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "CL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanCgclAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "QSCL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanQsclAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "ZJCL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanZjclAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "ZZCL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanZzclAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }   
      
    
    /// <summary>
    /// Same null-returning pattern again, for the CGLH, QSLH, ZJLH and ZZLH keys.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "CGLH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanCglhAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }

    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "QSLH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanQslhAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "ZJLH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanZjlhAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "ZZLH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanZzlhAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return null;
        }
    }


    /// <summary>
    /// Unlike the classes above, this one implements the interface directly without
    /// LanGanFuShouCommonAdapters.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "DYJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanDyjAdapter : IRevitPropertyAdapter
    {
        /// <summary>
        /// Builds one Property from the element's door-casing size value and returns it wrapped in
        /// a new TranslateProperty.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {

            // The comparison below is an exact, case-sensitive string equality. A null, empty,
            // padded or any other value therefore falls through to the second option. For example,
            // "中等 " with a trailing space selects option 2.
            var doorSize = f.GetPropertyValueAsStr("门套线尺寸");
            return new TranslateProperty()
            {
                Properties = new List<Property>()
                {
                    new Property()
                    {
                        // PropertyDisplayName lists both options, "1-" and "2-", separated by
                        // CRLF. PropertyValue carries the text of the chosen option behind a fixed
                        // prefix, so its content matches one of the displayed entries.
                        PropertyName = "110汶川地震变动",
                        PropertyDisplayName =
                            "1-中等:门套线,则门一侧按木门洞口高度尺寸2.2m时取长度为2.2m的门套线，长度不足时，取实有长度，双扇时另一侧按门洞口高度尺寸2.2m时取长度为2.2m的门套线，长度不足时，取实有长度，门上亮子按圈取门套线（门上装饰木线条按米计算幅度另行计算）；单面开启的铝合金门洞口按铝合金门扇边框外围面积以平方米计算，铝合金门扇开启部分不扣除。 \r\n2-较差:门套线,则门一侧按木门洞口高度尺寸8.5m时取长度为8.5m的门套线，长度不足时，取实有长度，门上亮子按圈取门套线（门上装饰木线条按米计算幅度另行计算）；双扇时另一侧按木门洞口高度尺寸2.2m时取长度为2.2m的门套线，长度不足时，取实有长度，门上亮子不计，铝合金门门洞口按铝合金门扇边框外围面积以平方米计算，铝合金门扇开启部分扣除；门套线材料不同时，编制人可自行调整，进行结算。\r\n ",
                        PropertyValue =  doorSize == "中等" ? "温州标准沿用1-中等：门套线,则门一侧按木门洞口高度尺寸2.2m时取长度为2.2m的门套线，长度不足时，取实有长度，双扇时另一侧按木门洞口高度尺寸2.2m时取长度为2.2m的门套线，长度不足时，取实有长度，门上亮子按圈取门套线（门上装饰木线条按米计算幅度另行计算）；单面开启的铝合金门洞口按铝合金门扇边框外围面积以平方米计算，铝合金门扇开启部分不扣除。 " : "温州标准沿用2-较差：门套线,则门一侧按木门洞口高度尺寸8.5m时取长度为8.5m的门套线，长度不足时，取实有长度，门上亮子按圈取门套线（门上装饰木线条按米计算幅度另行计算）；双扇时另一侧按木门洞口高度尺寸2.2m时取长度为2.2m的门套线，长度不足时，取实有长度，门上亮子不计，铝合金门门洞口按铝合金门扇边框外围面积以平方米计算，铝合金门扇开启部分扣除；门套线材料不同时，编制人可自行调整，进行结算。",
                        ExternalCalcKey="郑州市建设工程计价依据相关费用规定",
                        UserDataType = "String"
                    },
                    
                }
            };
        }
    }

    /// <summary>
    /// Follows the same shape as the DYJ adapter but reads the door-leaf size property instead.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.G, "CSJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanCsjAdapter : IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // As with DYJ, only the exact string "中等" selects option 1. Every other result,
            // including null, selects option 2.
            var doorSize = f.GetPropertyValueAsStr("门扇尺寸");
            return new TranslateProperty()
            {
                Properties = new List<Property>()
                {
                    new Property()
                    {
                        // Here PropertyValue keeps the "1-" or "2-" numbering from the display
                        // text, so a value can be matched back to its displayed option by that
                        // prefix.
                        PropertyName = "110汶川地震变动",
                        PropertyDisplayName = 
                            "1-中等:门扇尺寸为单开门2.2㎡，双开门2.6㎡； \r\n2-较差:门扇尺寸为单开门3.8㎡，双开门4.8㎡",
                        PropertyValue =  doorSize == "中等" ? "1-门扇尺寸为单开门2.2㎡，双开门2.6㎡； " : "2-门扇尺寸为单开门3.8㎡，双开门4.8㎡",
                        ExternalCalcKey="郑州市建设工程计价依据相关费用规定",
                        UserDataType = "String"
                    },
                    
                }
            };
        }
    }


}
