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
        None = Undefined,
        // The storey page's claim of the storeys (认领): by nobody, by the user, by others, by a file,
        // by a physical file handed over.
        NothingRecord = 3,
        CurrentUserRecord,
        OtherUserRecord,
        FileRecord,
        PhysicalFileRecord
    }
}
