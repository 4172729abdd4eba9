/*
 * Exposes ComponentType.QiangMian in two forms: as a member of a separate enum that shares its
 * value, and as a typed ComponentType constant.
 */
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 装饰的构件类型（值与 ComponentType 的同名成员相同）。
    /// </summary>
    public enum ZhuangShiComponentType
    {
        QiangMian = ComponentType.QiangMian,
    }

    /// <summary>
    /// 装饰构件类型的常量名。
    /// </summary>
    public static class CT
    {
        public const ComponentType QIANG_MIAN = ComponentType.QiangMian;
    }
}
