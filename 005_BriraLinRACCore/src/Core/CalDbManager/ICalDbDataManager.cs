using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.Core.CalDbManager
{
    /// <summary>
    /// Pvc_Unknown is declared first, so it is the default value 0; values follow declaration
    /// order, so reordering changes them.
    /// </summary>
    public enum ProvinceId
    {
        Pvc_Unknown,
        Pvc_AnHui,
        Pvc_BeiJing,
        Pvc_DianLi,
        Pvc_FuJian,
        Pvc_GanSu,
        Pvc_GuangDong,
        Pvc_GuangXi,
        Pvc_GuiZhou,
        Pvc_HaiNan,
        Pvc_HeFei,
        Pvc_HeBei,
        Pvc_HeNan,
        Pvc_HeiLongJiang,
        Pvc_HuBei,
        Pvc_HuNan,
        Pvc_JiLin,
        Pvc_JiangSu,
        Pvc_JiangXi,
        Pvc_LiaoNing,
        Pvc_MeiTan,
        Pvc_NeiMengGu,
        Pvc_NingXia,
        Pvc_QingHai,
        Pvc_QuanGuo,
        Pvc_ShanDong,
        Pvc_ShanXi,
        Pvc_ShaanXi,
        Pvc_ShangHai,
        Pvc_ShenZhen,
        Pvc_SiChuan,
        Pvc_TianJin,
        Pvc_XiZang,
        Pvc_WuLuMuQi,
        Pvc_YunNan,
        Pvc_ZheJiang,
        Pvc_ChongQing
    }

    public interface ICalDbDataManager
    {
        /// <summary>
        /// Calculation databases are grouped by mode and then keyed by string.
        /// </summary>
        IDictionary<BriraLin.RAC.Core.DB.Enum.Mode, IDictionary<string, CalDbData>> CalDbDict { get; }

        ProvinceId GetProvinceId(string factoryName);

        CalDbData GetCalDbData(BriraLin.RAC.Core.DB.Enum.Mode mode, string factoryName);

        /// <summary>
        /// The overloads select a database by mode, by a bool flag, or by factory name alone.
        /// </summary>
        CalDbData GetCalDbData(bool isQuanGuo, string factoryName);

        CalDbData GetCalDbData(string factoryName);

        /// <summary>
        /// A province can map to several databases, so a list is returned.
        /// </summary>
        IList<CalDbData> GetCalDbData(ProvinceId provinceId);

        CalDbData GetActiveDbData(BriraLin.RAC.Core.DB.Enum.Mode mode);

        CalDbData GetActiveDbData(bool isQuanGuo);

        /// <summary>
        /// Loads the data that CalDbDict exposes; Clear empties it.
        /// </summary>
        void LoadCalDb();

        /// <summary>
        /// The method templates (做法模板) of the rule database in use (the active working one), or null when
        /// none is loaded.
        /// </summary>
        BriraLin.RAC.Core.Core.MethodOfWorkManager.IMethodTemplateManager MethodTemplateManager { get; }

        void Clear();

        /// <summary>
        /// The loaded rule database read from the given file, or null.
        /// </summary>
        CalDbData GetCalDbDataByDataFile(string dataFile);

        /// <summary>
        /// Every loaded rule database, of all modes.
        /// </summary>
        IEnumerable<CalDbData> CalDbDataCollection { get; }

        /// <summary>
        /// The method templates of the loaded rule databases.
        /// </summary>
        TemplateDataManager TemplateDataManager { get; }

        /// <summary>
        /// The active project's quantity combinations of its output rules, a rule per component, and
        /// another product's conversion items (none here).
        /// </summary>
        BriraLin.RAC.Core.DB.Common.QuantitiesCombinationRuleStore QuantitiesCombinationRules { get; }
        BriraLin.RAC.Core.DB.Common.ConversionItemStore ConversionItems { get; }
    }
}
