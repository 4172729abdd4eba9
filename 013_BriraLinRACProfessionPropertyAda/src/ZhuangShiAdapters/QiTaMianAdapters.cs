/*
 * Registers property adapters for the QiTaMianSqmz component type, one class per string code, each
 * tagged with ComponentExport and the MEF NonShared creation policy so that every import gets its
 * own instance. Most classes have an empty body and take all their behavior from BasePropAdapter.
 * The HQT and QDGD adapters override GetComponentProp. Each first lets the base build the property
 * set, then copies one stored value into a second key and returns the same object.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;


namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// The empty body means GetComponentProp and every other member come from BasePropAdapter
    /// unchanged; only the ZC code in the attribute sets this class apart from its siblings.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "ZC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“其他面饰墙面材料”的属性适配器
    /// </summary>
    public class QiTaMianZcAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "CLM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“其他面饰墙面材料”的属性适配器(CLM)
    /// </summary>
    public class QiTaMianClmAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "HQT")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“其他面饰墙面材料”的属性适配器（HQT）
    /// 展开图集合（HQT为系统属性）
    /// 存储展开图集合
    /// </summary>
    public class QiTaMianHqmAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

        /// <summary>
        /// The result holds everything the base produced plus qtHanqimian, which carries the same
        /// value as expend_collection; expend_collection itself is left in place.
        /// </summary>
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            // The base call must come first because it fills the property set that the next line
            // reads expend_collection from.
            var prof = base.GetComponentProp(i);

            prof.SetValue("qtHanqimian", prof["expend_collection"]);

            return prof;

        }
    }

    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "QDGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“其他面饰墙面材料”的属性适配器（QDGD）
    /// 墙底高度
    /// </summary>
    public class QiTaMianQdgdAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            var prof = base.GetComponentProp(i);

            // This is the same copy pattern as HQT, with bottom_height as the source and
            // qtQiangqgaodu as the target. It runs after the base call, so the source value is
            // already present when it is read.
            prof.SetValue("qtQiangqgaodu", prof["bottom_height"]);

            return prof;

        }
    }

    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "TsQT")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“其他面饰墙面材料”的属性适配器（TsQT）
    /// 墙面出头
    /// </summary>
    public class QiTaMianTsqmAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "NWMS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“其他面饰墙面材料”的属性适配器(NWMS)
    /// 内外面数
    /// </summary>
    public class QiTaMianNwmsAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    /// <summary>
    /// The SQTZ code here is distinct from SQTZf and SQTZs further down. Each is a separate export,
    /// so each needs its own class even though all three bodies are empty.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "SQTZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“其他面饰墙面材料”的属性适配器
    /// </summary>
    public class QiTaMianSqmzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    /// <summary>
    /// This uses the same registration as the classes above, written with fully qualified attribute
    /// names and with the two attributes in the opposite order.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "SQTZf")]
    public class QiTaMianSqmzfAdapter : BasePropAdapter, BriraLin.RAC.Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter
    {
    }
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "LQTZ")]
    public class QiTaMianLqmzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "LQTZf")]
    public class QiTaMianLqmzfAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "MSQTZ")]
    public class QiTaMianMsqmzAdapter : BasePropAdapter, BriraLin.RAC.Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter
    {
    }
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "Ds")]
    public class QiTaMianDsAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// This is the last adapter for QiTaMianSqmz and, like most here, relies entirely on
    /// BasePropAdapter with no override.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiTaMianSqmz, "SQTZs")]
    public class QiTaMianSqtzsAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
