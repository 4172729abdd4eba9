/*
 * Wraps a COM control for managed callers: DalvoTec4Class sends each method call through the
 * runtime to the COM object, and _DDalvoTecEvents4_SinkHelper carries the control's events back.
 * An event goes from the control to a sink helper method and then to the delegate stored in that
 * method's public field. A managed handler runs only after a delegate has been put into the
 * matching field. EditChanged and BeforeEdit pass an int by reference, so a handler can write back
 * a value that the control then sees.
 */
namespace PelroTix
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Receives the control's outgoing event calls through COM and hands each one to the managed
    /// delegate stored for it. With no type-library class interface, COM reaches this object only
    /// through _DDalvoTecEvents4.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DDalvoTecEvents4_SinkHelper : _DDalvoTecEvents4
    {
        /// <summary>
        /// Each field holds at most one delegate, and assigning to it replaces whatever was there.
        /// A null field means the matching event is dropped.
        /// </summary>
        public _DDalvoTecEvents4_DblClickEventHandler m_DblClickDelegate = null;
        public _DDalvoTecEvents4_EditChangedEventHandler m_EditChangedDelegate = null;
        public _DDalvoTecEvents4_BeforeEditEventHandler m_BeforeEditDelegate = null;
        /// <summary>
        /// Public and starts at 0. Nothing in this class reads or changes it.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink. COM callers never construct
        /// one themselves.
        /// </summary>
        internal _DDalvoTecEvents4_SinkHelper()
        {
        }

        /// <summary>
        /// Runs when the control raises DblClick. With no delegate stored, the call returns without
        /// doing anything.
        /// </summary>
        public void DblClick()
        {
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
            }
        }

        /// <summary>
        /// The strings reach the handler unchanged, and c is passed by reference all the way
        /// through, so any value the handler assigns goes back to the control. For example, if the
        /// control passes 0 and the handler sets c = 1, the control reads 1 after the call returns.
        /// With no handler stored, it reads its own 0 back.
        /// </summary>
        public void EditChanged(string a, string b, ref int c)
        {
            if (this.m_EditChangedDelegate != null)
            {
                this.m_EditChangedDelegate(a, b, ref c);
            }
        }

        /// <summary>
        /// Follows the same pattern as EditChanged: c makes a round trip through the handler, and
        /// without a delegate the control gets back the value it sent.
        /// </summary>
        public void BeforeEdit(string a, string b, ref int c)
        {
            if (this.m_BeforeEditDelegate != null)
            {
                this.m_BeforeEditDelegate(a, b, ref c);
            }
        }
    }

    /// <summary>
    /// ComImport with this GUID means that constructing the class asks COM to create the registered
    /// class with that CLSID. No member has a managed body. ComSourceInterfaces takes a
    /// null-separated list of outgoing interfaces ending in a double null, and the runtime uses it
    /// to supply the events below.
    /// </summary>
    [ComImport, Guid("9976AF34-DA3B-4BFB-ACAD-C183E0CCB97F"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComSourceInterfaces("PelroTix._DDalvoTecEvents4\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class DalvoTec4Class : _DDalvoTec4, DalvoTec4, _DDalvoTecEvents4_Event
    {
        /// <summary>
        /// These are extern events, so the runtime provides their add and remove from the source
        /// interface. A handler added here is called when the control raises the event.
        /// </summary>
        public virtual extern event _DDalvoTecEvents4_DblClickEventHandler DblClick;
        public virtual extern event _DDalvoTecEvents4_EditChangedEventHandler EditChanged;
        public virtual extern event _DDalvoTecEvents4_BeforeEditEventHandler BeforeEdit;

        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetInit();
        /// <summary>
        /// Each extern method here is forwarded by the runtime to the COM object. DispId sets the
        /// dispatch identifier, and the declarations don't follow its order: SetInit is 1, this is
        /// 3, and SetAutoCad further down is 2. String parameters are marshalled as BSTR.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetGAJJTK([MarshalAs(UnmanagedType.BStr)] string strGAJJTK);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetGAJJTName([MarshalAs(UnmanagedType.BStr)] string strGAJJTName);
        /// <summary>
        /// The floats pass as 4-byte single-precision values, with no conversion to double.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void SetAxialCoord(float fXCoord, float fYCoord);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetRotatePoint(float fX, float fY);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetRotateAngle(float fAng);
        /// <summary>
        /// Each ref int passes the address of a single int variable that the caller owns. The
        /// native side receives that address, not a copy.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetEntityArray(ref int pEntArray, ref int pFontArray);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetAxisColor(int iColor);
        /// <summary>
        /// The flag is declared as int rather than bool, so the caller passes the 4-byte integer
        /// directly.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetAutoCad(int bAutoCad);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void GetEntityArray(ref int pEntArray);
        /// <summary>
        /// The OLE_COLOR alias marks this uint as a 32-bit color value. GetBkColor returns the same
        /// type.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetBkColor([ComAliasName("stdole.OLE_COLOR")] uint nNewValue);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint GetBkColor();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void SetEditAttr(int bEdit);
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetShowMenu(int bShow);
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetShowDlg(int bShow);
        /// <summary>
        /// The result is marshalled as IDispatch, so the caller gets a COM object wrapper, or null
        /// if the control returns a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAttribute([MarshalAs(UnmanagedType.BStr)] string sName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAttributeValue([MarshalAs(UnmanagedType.BStr)] string sName);
        /// <summary>
        /// PreserveSig keeps the declared int return value as it is, rather than turning it into an
        /// exception.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetAttributeValue([MarshalAs(UnmanagedType.BStr)] string sName, [MarshalAs(UnmanagedType.BStr)] string sValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern int HighlightAttribute([MarshalAs(UnmanagedType.BStr)] string sName);
        /// <summary>
        /// The Subscribe and UnSubscribe calls each take the same ref int parameter. The Ex
        /// versions, from 0x23 on, also return an int.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SubscribeAttChangeNotify(ref int hWnd);
        [DispId(0x15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SubscribeAttSelectNotify(ref int hWnd);
        [DispId(0x16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void UnSubscribeAttChangeNotify(ref int hWnd);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void UnSubscribeAttSelectNotify(ref int hWnd);
        [DispId(0x18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetAttributeArray(ref int pAttArray);
        [DispId(0x19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetHighlightFlashTime(int miniSec);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void ResetAllAttribute();
        [DispId(0x1b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDrawAxis(int bDraw);
        [DispId(0x1c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDrawBorder(int bDraw);
        [DispId(0x1d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetBorderColor([ComAliasName("stdole.OLE_COLOR")] uint color);
        /// <summary>
        /// pBitmap is passed by reference. The width, height, flag and two OLE_COLOR values go by
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void GetBmpSketch(ref int pBitmap, int width, int height, int bTextAndAtt, [ComAliasName("stdole.OLE_COLOR")] uint clrFront, [ComAliasName("stdole.OLE_COLOR")] uint clrBack);
        [DispId(0x1f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetTextHigh(short iTextHigh);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x20)]
        public virtual extern void UpdateEdit();
        [DispId(0x21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FitSize();
        [DispId(0x22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetEntityCount();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern int SubscribeAttChangeNotifyEx(ref int hWnd);
        [DispId(0x24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int UnSubscribeAttChangeNotifyEx(ref int hWnd);
        /// <summary>
        /// Both strings are ref BSTR parameters. The caller's strings are sent in, and the
        /// variables hold whatever the control writes back when the call returns.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetEntityInfoByIndex(int Index, [MarshalAs(UnmanagedType.BStr)] ref string sName, [MarshalAs(UnmanagedType.BStr)] ref string sValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEntityInfoByName([MarshalAs(UnmanagedType.BStr)] string sName);
        [DispId(0x27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetEntityInfoByIndex(int Index, [MarshalAs(UnmanagedType.BStr)] string enValue);
        [DispId(40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetEntityInfoByName([MarshalAs(UnmanagedType.BStr)] string enName, [MarshalAs(UnmanagedType.BStr)] string enValue);
        [DispId(0x29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void StartFirstEditAttr();
        [DispId(0x2a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SortEntsByName([MarshalAs(UnmanagedType.BStr)] string strNameList);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2b)]
        public virtual extern int SetEntityColor([MarshalAs(UnmanagedType.BStr)] string sName, [ComAliasName("stdole.OLE_COLOR")] uint iColor);
        /// <summary>
        /// Only the address of szStream and the separate iCount reach the native side. The int
        /// itself says nothing about how much data follows it.
        /// </summary>
        [DispId(0x2c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetGAJJTStream(ref int szStream, int iCount);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2d)]
        public virtual extern int SetTextValue([MarshalAs(UnmanagedType.BStr)] string sName, [MarshalAs(UnmanagedType.BStr)] string sValue);
        /// <summary>
        /// -552 is the standard OLE dispatch identifier for a control's About box.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
}
