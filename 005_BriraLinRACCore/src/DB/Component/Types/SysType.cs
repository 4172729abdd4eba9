/*
 * System kinds a component can belong to, numbered from zero in declaration order, so inserting a
 * member shifts every later value.
 */
namespace BriraLin.RAC.Core.DB.Component.Types
{
    public enum SysType
    {
        HunHe,                      //混合构件
        JianZhu,                    //建筑构件
        JieGou,                     //结构构件
        ZhuangShi,                  //装饰构件
        JiChu,                      //基础构建
        QiTa,                       //其他构件
        ZhouXian,                   //轴线
        GangJin,
        ShuXingHuaFen               //属性划分
    }
}
