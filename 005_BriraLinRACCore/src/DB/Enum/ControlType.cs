/*
 * Codes for the kind of UI control a value is edited with, each given an explicit number so
 * reordering members keeps their values.
 */
using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.Enum
{
    // 控件类型
    public enum ControlType
    {
        /// <summary>
        /// Zero, the default of an unset enum field, maps to the unknown control.
        /// </summary>
        Control_Unknown = 0,
        Control_Edit = 1,
        Control_ComboBox = 2,
        Control_Static = 3,
        Control_Button = 4,
        Control_CheckBox = 5,
        Control_RadioBox = 6,
        Control_ListBox = 7,
        Control_ListControl = 8,
        Control_Spin = 9,
        Control_Tree = 10,
        Control_RichEdit = 11,
        Control_DataTimePicker = 12,
        Control_MonthCalender = 13,
        Control_IPAddress = 14,
        Control_EditComboBox = 15,
    }
}
