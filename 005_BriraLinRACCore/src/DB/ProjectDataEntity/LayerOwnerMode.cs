using System.Xml.Serialization;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    // 楼层归属方式
    public enum LayerOwnerMode
    {
        /// <summary>
        /// Top is 0 and so is the default owner mode.
        /// </summary>
        Top, // 归属上层
        Middle, // 归属当层
        Bottom, // 归属下层
        /// <summary>
        /// A stored mode that could not be read.
        /// </summary>
        Undefined = -1,

        // Other spellings the layer owner manager uses: its modes in order, and no mode.
        Mode1 = Top,
        Mode2 = Middle,
        Mode3 = Bottom,
        None = Undefined
    }
}
