using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.Enum
{
    //数据类型
    public enum DataType
    {
        /// <summary>
        /// Values 8 and 9 are not used; Data_Char begins at 10.
        /// </summary>
        Data_Unknown = 0,
        Data_Byte = 1,
        Data_Short = 2,
        Data_Word = 3,
        Data_Dword = 4,
        Data_Int = 5,
        Data_UnsignedInt = 6,
        Data_Double = 7,
        Data_Char = 10,
        Data_String = 11,
        Data_HighDouble = 12,
        /// <summary>
        /// A picture (a project attribute's image).
        /// </summary>
        Image = 13,

        // Other spellings callers use for the numeric kinds.
        Int = Data_Int,
        Double = Data_Double,
    }
}
