using System;

/// <summary>
/// For full details of the Windows SetWindowLong api call see the MSDN documentation
/// SetWindowLong : http://msdn.microsoft.com/library/en-us/winui/winui/windowsuserinterface/windowing/windows/windowreference/windowfunctions/setwindowlong.asp
/// </summary>
[Flags()]
public enum WindowLongFlags : int
{
    /// <summary>
    /// Index values for GetWindowLong and SetWindowLong; GWL_EXSTYLE is the one WindowUtils uses.
    /// </summary>
    GWL_EXSTYLE = -20,
    GWLP_HINSTANCE = -6,
    GWLP_HWNDPARENT = -8,
    GWL_ID = -12,
    GWL_STYLE = -16,
    GWL_USERDATA = -21,
    GWL_WNDPROC = -4,
    /// <summary>
    /// These DWLP offsets apply only to dialog windows.
    /// </summary>
    DWLP_USER = 0x8,
    DWLP_MSGRESULT = 0x0,
    DWLP_DLGPROC = 0x4
}
