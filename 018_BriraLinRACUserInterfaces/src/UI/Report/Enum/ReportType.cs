using System;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Enum
{
    /// <summary>
    /// 报表的枚举类型
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// 为空
        /// </summary>
        Null,

        #region 措施工程量报表
        /// <summary>
        /// 分摊分项
        /// </summary>
        MS_FenBuFenXiang,
        /// <summary>
        /// 措施定额组合量分解
        /// </summary>
        MS_DeFenHuanSuan,
        /// <summary>
        /// 措施定额不含量措施项
        /// </summary>
        MS_DeBuHanCs,
        /// <summary>
        /// 不含量清单展开措施定额
        /// </summary>
        MS_QdDeZhanKai,
        /// <summary>
        /// 措施定额含量措施项
        /// </summary>
        MS_DeHanCs,
        /// <summary>
        /// 措施项目-分摊措施定额
        /// </summary>
        MS_CsDe,
        /// <summary>
        /// 措施项目定额计算层
        /// </summary>
        MS_DeLayer,
        /// <summary>
        /// 清单措施定额单元层级报表
        /// </summary>
        MS_DeCsLayer,

        #endregion 措施工程量报表

        #region 措施其他报表
        /// <summary>
        /// 分摊分项
        /// </summary>
        MS_FenBuFenXiangTx,
        /// <summary>
        /// 分摊计价
        /// </summary>
        MS_FenBuFenXiangTxJiJia,
        /// <summary>
        /// 汇总措施项目
        /// </summary>
        MS_CsQd,
        /// <summary>
        /// 清单计价层
        /// </summary>
        MS_QdLayer,
        /// <summary>
        /// 措施项目定额层级报表
        /// </summary>
        MS_QdDeLayer,
        /// <summary>
        /// 措施定额单元层级报表
        /// </summary>
        MS_DeLayerColumn,
        #endregion  措施其他报表

        #region 分项工程量报表

        /// <summary>
        /// 分项工程量-清单输出
        /// </summary>
        MD_QdDe,
        /// <summary>
        /// 清单输出-按定额展开
        /// </summary>
        MD_DeModeQd,
        /// <summary>
        /// 清单输出-不含定额
        /// </summary>
        MD_QdBuHanDe,
        /// <summary>
        /// 清单输出-分部
        /// </summary>
        MD_QdChapter,
        /// <summary>
        /// 清单输出-计价层
        /// </summary>
        MD_QdLayer,
        /// <summary>
        /// 清单定额输出-按定额模式
        /// </summary>
        MD_DeModeDe,
        /// <summary>
        /// 清单定额输出-分部
        /// </summary>
        MD_DeChapter,
        /// <summary>
        /// 清单定额输出-计价层
        /// </summary>
        MD_DeLayer,
        /// <summary>
        /// 清单定额输出-计价层单元表
        /// </summary>
        MD_QdDeLayer,

        #endregion 分项工程量报表

        #region 实物工程量报表

        /// <summary>
        /// 实物工程量
        /// </summary>
        RS_RealWork,
        /// <summary>
        /// 实物工程量-统
        /// </summary>
        RS_Tong,
        /// <summary>
        /// 实物工程量-模板
        /// </summary>
        RS_MuBan,
        /// <summary>
        /// 实物工程量-建筑
        /// </summary>
        RS_JianZhu,
        /// <summary>
        /// 实物工程量-门窗
        /// </summary>
        RS_MenChuang,
        /// <summary>
        /// 计算层
        /// </summary>
        RS_Layer,
        /// <summary>
        /// 结构构件层
        /// </summary>
        RS_JieGouLayer,
        /// <summary>
        /// 建筑构件层
        /// </summary>
        RS_JianZhuLayer,
        /// <summary>
        /// 装饰构件层
        /// </summary>
        RS_ZhuangShiLayer,
        /// <summary>
        /// 措施层
        /// </summary>
        RS_CsLayer,
        #endregion 实物工程量报表

        #region 模板钢筋量报表

        /// <summary>
        /// 模板钢筋量-分部
        /// </summary>
        RD_MuBan,
        /// <summary>
        /// 实物工程量-分部
        /// </summary>
        RD_RealWork,
        /// <summary>
        /// 模板钢筋量-基础
        /// </summary>
        RD_JiChu,
        /// <summary>
        /// 模板钢筋量-基础梁
        /// </summary>
        RD_JiChuLiang,
        /// <summary>
        /// 模板钢筋量-柱
        /// </summary>
        RD_Zhu,
        /// <summary>
        /// 模板钢筋量-筒墙
        /// </summary>
        RD_TongQiang,
        /// <summary>
        /// 模板钢筋量-梁
        /// </summary>
        RD_Liang,
        /// <summary>
        /// 模板钢筋量-板
        /// </summary>
        RD_Ban,  

        #endregion 模板钢筋量报表

        #region 项目工程量汇总表 Project Summary Dialog

        /// <summary>
        /// 项目工程量汇总表-分部分项
        /// </summary>
        PSD_FenBuFenXiang,
        /// <summary>
        /// 项目工程量汇总表-清单定额
        /// </summary>
        PSD_QdDe,
        /// <summary>
        /// 项目工程量汇总表-定额
        /// </summary>
        PSD_De,
        #endregion 项目工程量汇总表 Project Summary Dialog

        #region 导出Excel
        /// <summary>
        /// 导出Excel 通筋表
        /// </summary>
        WI_Tong,
        /// <summary>
        /// 导出Excel 通筋表层
        /// </summary>
        WI_TongLayer,
        /// <summary>
        /// 导出Excel 模板表
        /// </summary>
        WI_MuBan,
        /// <summary>
        /// 导出Excel 模板表层
        /// </summary>
        WI_MuBanLayer,
        /// <summary>
        /// 导出Excel 通筋表,模板表含量
        /// </summary>
        WI_TongMuBanHanLiang,

        #endregion 导出Excel

        /// <summary>
        /// 层信息表
        /// </summary>
        LayerInfo
        
    }
}
