/*
 * Gives each library an explicit integer code, grouped under headings, with a three-digit sequence
 * in each member name. Because every value is written out, moving or sorting lines changes no
 * code. Codes 1 to 118 run without gaps in declaration order, and the last member jumps to 150, so
 * 119 to 149 name nothing.
 */
namespace BriraLin.GclZaojiaAPI.DB.Enum
{
    public enum LibraryId
    {
        /// <summary>
        /// Zero is default(LibraryId), so any field or array slot never assigned reads as Invalid;
        /// no library member should take 0.
        /// </summary>
        Invalid = 0,

        // 安徽
        AnHui001 = 1,
        /// <summary>
        /// The name suffix counts within its group, but the integer counts across the whole enum:
        /// AnHui002 is 2, and BeiJing001, the first of the next group, is 6.
        /// </summary>
        AnHui002 = 2,
        AnHui003 = 3,
        AnHui004 = 4,
        AnHui005 = 5,

        // 北京
        BeiJing001 = 6,
        BeiJing002 = 7,
        BeiJing003 = 8,
        BeiJing004 = 9,
        BeiJing005 = 10,

        // 电力
        DianLi001 = 11,
        DianLi002 = 12,

        // 福建
        FuJian001 = 13,
        FuJian002 = 14,

        // 甘肃
        GanSu001 = 15,
        GanSu002 = 16,

        // 广东
        GuangDong001 = 17,
        GuangDong002 = 18,
        GuangDong003 = 19,

        // 广西
        GuangXi001 = 20,
        GuangXi002 = 21,
        GuangXi003 = 22,

        // 贵州
        GuiZhou001 = 23,
        GuiZhou002 = 24,

        // 海南
        HaiNan001 = 25,
        HaiNan002 = 26,
        HaiNan003 = 27,
        HaiNan004 = 28,

        // 合肥
        HeFei001 = 29,
        HeFei002 = 30,

        // 河北
        HeBei001 = 31,
        HeBei002 = 32,
        HeBei003 = 33,
        HeBei004 = 34,
        HeBei005 = 35,

        // 河南
        HeNan001 = 36,
        HeNan002 = 37,

        // 黑龙江
        HeiLongJiang001 = 38,
        HeiLongJiang002 = 39,
        HeiLongJiang003 = 40,
        HeiLongJiang004 = 41,
        HeiLongJiang005 = 42,
        HeiLongJiang006 = 43,
        HeiLongJiang007 = 44,

        // 湖北
        HuBei001 = 45,
        HuBei002 = 46,
        HuBei003 = 47,
        HuBei004 = 48,

        // 湖南
        HuNan001 = 49,
        HuNan002 = 50,
        HuNan003 = 51,
        HuNan004 = 52,

        // 吉林
        JiLin001 = 53,
        JiLin002 = 54,
        JiLin003 = 55,
        JiLin004 = 56,
        JiLin005 = 57,

        // 江苏
        JiangSu001 = 58,
        JiangSu002 = 59,
        JiangSu003 = 60,

        // 江西
        JiangXi001 = 61,
        JiangXi002 = 62,

        // 辽宁
        LiaoNing001 = 63,
        LiaoNing002 = 64,
        LiaoNing003 = 65,
        LiaoNing004 = 66,
        LiaoNing005 = 67,
        LiaoNing006 = 68,
        LiaoNing007 = 69,
        LiaoNing008 = 70,

        // 煤炭
        MeiTan001 = 71,
        MeiTan002 = 72,
        MeiTan003 = 73,
        MeiTan004 = 74,
        MeiTan005 = 75,

        // 内蒙古
        NeiMengGu001 = 76,
        NeiMengGu002 = 77,

        // 宁夏
        NingXia001 = 78,
        NingXia002 = 79,
        NingXia003 = 80,

        // 青海
        QingHai001 = 81,

        // 全国
        QuanGuo001 = 82,
        /// <summary>
        /// Groups differ in size, from one member (QingHai, WuLuMuQi) to eight (LiaoNing), so a
        /// code cannot be computed from group and suffix and has to be looked up by name.
        /// </summary>
        QuanGuo002 = 83,

        // 山东
        ShanDong001 = 84,
        ShanDong002 = 85,
        ShanDong003 = 86,

        // 山西
        ShanXi001 = 87,
        ShanXi002 = 88,
        ShanXi003 = 89,
        ShanXi004 = 90,
        ShanXi005 = 91,

        // 陕西
        ShaanXi001 = 92,
        ShaanXi002 = 93,
        ShaanXi003 = 94,
        ShaanXi004 = 95,

        // 上海
        ShangHai001 = 96,
        ShangHai002 = 97,
        ShangHai003 = 98,

        // 深圳
        ShenZhen001 = 99,
        ShenZhen002 = 100,

        // 四川
        SiChuan001 = 101,
        SiChuan002 = 102,
        SiChuan003 = 103,

        // 天津
        TianJin001 = 104,
        TianJin002 = 105,
        TianJin003 = 106,

        // 西藏
        XiZang001 = 107,
        XiZang002 = 108,

        // 乌鲁木齐
        WuLuMuQi001 = 109,

        // 云南
        YunNan001 = 110,
        YunNan002 = 111,
        YunNan003 = 112,

        // 浙江
        ZheJiang001 = 113,
        ZheJiang002 = 114,
        ZheJiang003 = 115,

        // 重庆
        ChongQing001 = 116,
        ChongQing002 = 117,
        /// <summary>
        /// ChongQing003 at 118 closes the contiguous run. A new member needs a number no other
        /// member uses, because two members with equal values compare equal and ToString may return
        /// either name. Casting 119 gives a value that Enum.IsDefined rejects.
        /// </summary>
        ChongQing003 = 118,

        // 四川
        SiChuan004 = 150,
    }
}
