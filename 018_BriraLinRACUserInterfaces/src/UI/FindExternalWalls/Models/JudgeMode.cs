using System;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models
{
    /// <summary>
    /// This is a bit set, so the non-room modes 2 and 4 can combine into 6. None is 0 and tests as
    /// no mode.
    /// </summary>
    [Flags]
    public enum JudgeMode
    {
        None = 0,
        ModeWithRoom=1,//默认模式，有房间模式
        ModeWithName=2,//无房间模式，名称
        ModeWithFunction=4,//无房间模式，功能
        // How a wall's room side decides it: exterior when its inner edge is a room's (IncludeRoom), or
        // when it is not (NegativeRoom); Decompose while the manual window splits walls.
        IncludeRoom = 8,
        NegativeRoom = 16,
        Decompose = 32
    }
}
