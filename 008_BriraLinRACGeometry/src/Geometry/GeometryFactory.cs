/*
 * Maps each supported component type to its geometry class and builds an unanalysed instance of
 * that class. Create looks the class up and constructs it through a public constructor taking
 * ModelInstance when one exists, and otherwise through a parameterless one, public or not. It then
 * sets CurrentModelInstance and lets the MEF container fill the object's imports. Several types
 * share one class; for example, Men, Chuang, DaiXingChuang and LaoHuChuang all map to
 * MenChuangHoleGeometry. Analysis is left to the caller, and GeometryManager runs
 * AnalysisGeometryItself after caching the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Geometry.BanGeometries;
using BriraLin.RAC.Geometry.Geometry.JiChuGeometries;
using BriraLin.RAC.Geometry.Geometry.LanGanFuShouGeometries;
using BriraLin.RAC.Geometry.Geometry.LiangGeometries;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries;
using BriraLin.RAC.Geometry.Geometry.MenChuangGeometries;
using BriraLin.RAC.Geometry.Geometry.QiTaGeometries;
using BriraLin.RAC.Geometry.Geometry.QiangGeometries;
using BriraLin.RAC.Geometry.Geometry.ZhuGeometries;
using BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries;
using BriraLin.RAC.Geometry.Geometry.ZiDingYiGeometries;

namespace BriraLin.RAC.Geometry.Geometry
{
    /// <summary>
    /// 按构件类型建立几何分析对象。
    /// </summary>
    internal static class GeometryFactory
    {
        /// <summary>
        /// The geometry class of each component type that has one.
        /// </summary>
        private static readonly IDictionary<ComponentType, Type> GeometryTypes = new Dictionary<ComponentType, Type>
        {
            { ComponentType.Qiang, typeof(QiangGeometry) },
            { ComponentType.RenFangQiang, typeof(QiangGeometry) },
            { ComponentType.Ban, typeof(BaseBanGeometry) },
            { ComponentType.YuZhiBan, typeof(BaseBanGeometry) },
            { ComponentType.XuanTiaoBan, typeof(BaseBanGeometry) },
            { ComponentType.FaBan, typeof(FaBanGeometry) },
            { ComponentType.Zhu, typeof(ZhuGeometry) },
            { ComponentType.Liang, typeof(LiangGeometry) },
            { ComponentType.QuanLiang, typeof(QuanLiangGeometry) },
            { ComponentType.AnLiang, typeof(AnLiangGeometry) },
            { ComponentType.GuoLiang, typeof(GuoLiangGeometry) },
            { ComponentType.Men, typeof(MenChuangHoleGeometry) },
            { ComponentType.Chuang, typeof(MenChuangHoleGeometry) },
            { ComponentType.DaiXingChuang, typeof(MenChuangHoleGeometry) },
            { ComponentType.LaoHuChuang, typeof(MenChuangHoleGeometry) },
            { ComponentType.PiaoChuang, typeof(PiaoChuangHoleGeometry) },
            { ComponentType.MenLianChuang, typeof(MenLianChuangHoleGeometry) },
            { ComponentType.QiangDong, typeof(HoleGeometry) },
            { ComponentType.BanDong, typeof(HoleGeometry) },
            { ComponentType.YuZhiGuoLiang, typeof(GuoLiangGeometry) },
            { ComponentType.TiaoJiJiChuLiang, typeof(TiaoJiGeometry) },
            { ComponentType.DuJiChengTai, typeof(DuJiChengTaiGeometry) },
            { ComponentType.DianCeng, typeof(DianCengGeometry) },
            { ComponentType.KengJi, typeof(KengJiGeometry) },
            { ComponentType.LanGan, typeof(LanGanGeometry) },
            { ComponentType.FuShou, typeof(LanGanGeometry) },
            { ComponentType.LanBan, typeof(LanBanGeometry) },
            { ComponentType.SanShui, typeof(SanShuiGeometry) },
            { ComponentType.TiaoYanTianGou, typeof(TiaoYanTianGouGeometry) },
            { ComponentType.YaoXian, typeof(YaoXianGeometry) },
            { ComponentType.YangTai, typeof(YangTaiGeometry) },
            { ComponentType.JiaoShouJia, typeof(JiaoShouJiaGeometry) },
            { ComponentType.PoDao, typeof(PoDaoGeometry) },
            { ComponentType.ZhuangJi, typeof(ZhuangJiGeometry) },
            { ComponentType.DiMian, typeof(DiMianGeometry) },
            { ComponentType.GouCao, typeof(GouCaoGeometry) },
            { ComponentType.LouTi, typeof(LouTiGeometry) },
            { ComponentType.TiDuan, typeof(TiDuanGeometry) },
            { ComponentType.JianZhuMianJi, typeof(JianZhuMianJiGeometry) },
            { ComponentType.ZiDingYiDian, typeof(ZiDingYiDianGeometry) },
            { ComponentType.ZiDingYiXian, typeof(ZiDingYiXianGeometry) },
            { ComponentType.ZiDingYiMian, typeof(ZiDingYiMianGeometry) },
        };

        /// <summary>
        /// 构件实例的几何分析对象（未分析）；该类型没有几何分析时为null。
        /// </summary>
        internal static IBaseGeometry Create(ModelInstance instance)
        {
            Type type;
            // A null instance, or a component type without an entry in the map, gives null, so
            // callers must expect no geometry for unlisted types.
            if (instance == null || !GeometryTypes.TryGetValue(instance.ComponentType, out type))
            {
                return null;
            }
            // Type.GetConstructor with a type array finds only public instance constructors, so a
            // class whose ModelInstance constructor is protected falls through to Activator.
            var withInstance = type.GetConstructor(new[] { typeof(ModelInstance) });
            // The true argument lets Activator.CreateInstance use a nonpublic parameterless
            // constructor. The cast requires every mapped type to derive from BaseGeometry or
            // InvalidCastException is thrown, and a type with no parameterless constructor at all
            // makes Activator throw.
            var geometry = withInstance != null
                ? (BaseGeometry)withInstance.Invoke(new object[] { instance })
                : (BaseGeometry)Activator.CreateInstance(type, true);
            // Set again after construction so both paths end with the instance assigned, including
            // the path whose constructor took no argument.
            geometry.CurrentModelInstance = instance;
            if (MefContainer.Container != null)
            {
                // Fills the [Import] members of the geometry from the container; this is skipped
                // when no container exists, and those members then keep their defaults.
                MefContainer.Container.SatisfyImportsOnce(geometry);
            }
            return geometry;
        }
    }
}
