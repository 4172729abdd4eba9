/*
 * Declares the managed view of a late-bound COM object: an IDispatch interface for outgoing calls,
 * an IDispatch interface for the events it raises, and three delegate types that mirror those
 * events' signatures. Calls go out through _DDalvoTec4 and events return through
 * _DDalvoTecEvents4. Every member is resolved by its DispId, and all behavior lives in the COM
 * object that implements these interfaces.
 */
using System;
using System.Runtime.InteropServices;

namespace PelroTix
{
	#region PelroTix Interfaces
	/// <summary>
	/// The Guid must match the object's interface identifier or the cast fails. Because calls go
	/// through IDispatch::Invoke by DispId, member order here is irrelevant, but each DispId must
	/// equal the object's.
	/// </summary>
	[Guid("E3CA5D99-25D8-4115-8E6E-7E34F16E2B4F")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DDalvoTec4
	{
		[DispId(1)]
		void SetInit();
		[DispId(3)]
		void SetGAJJTK([MarshalAs(UnmanagedType.BStr)] string strGAJJTK);
		[DispId(4)]
		void SetGAJJTName([MarshalAs(UnmanagedType.BStr)] string strGAJJTName);
		[DispId(6)]
		void SetAxialCoord(float fXCoord, float fYCoord);
		[DispId(7)]
		void SetRotatePoint(float fX, float fY);
		[DispId(8)]
		void SetRotateAngle(float fAng);
		/// <summary>
		/// Each ref int marshals as a by-reference 32-bit integer, so the callee gets an address
		/// and may write back through it.
		/// </summary>
		[DispId(10)]
		void SetEntityArray(ref int pEntArray, ref int pFontArray);
		[DispId(5)]
		void SetAxisColor(int iColor);
		[DispId(2)]
		void SetAutoCad(int bAutoCad);
		[DispId(9)]
		void GetEntityArray(ref int pEntArray);
		[DispId(11)]
		void SetBkColor([ComAliasName("stdole.OLE_COLOR")] uint nNewValue);
		[DispId(12)]
		[return: ComAliasName("stdole.OLE_COLOR")]
		uint GetBkColor();
		[DispId(13)]
		void SetEditAttr(int bEdit);
		[DispId(14)]
		void SetShowMenu(int bShow);
		[DispId(15)]
		void SetShowDlg(int bShow);
		/// <summary>
		/// Returns an IDispatch object with no static type, so callers must reach its members
		/// through late binding.
		/// </summary>
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetAttribute([MarshalAs(UnmanagedType.BStr)] string sName);
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetAttributeValue([MarshalAs(UnmanagedType.BStr)] string sName);
		[DispId(18)]
		int SetAttributeValue([MarshalAs(UnmanagedType.BStr)] string sName, [MarshalAs(UnmanagedType.BStr)] string sValue);
		[DispId(19)]
		int HighlightAttribute([MarshalAs(UnmanagedType.BStr)] string sName);
		/// <summary>
		/// The window handle crosses as a by-reference 32-bit int, as in the three calls after it.
		/// </summary>
		[DispId(20)]
		void SubscribeAttChangeNotify(ref int hWnd);
		[DispId(21)]
		void SubscribeAttSelectNotify(ref int hWnd);
		[DispId(22)]
		void UnSubscribeAttChangeNotify(ref int hWnd);
		[DispId(23)]
		void UnSubscribeAttSelectNotify(ref int hWnd);
		[DispId(24)]
		void GetAttributeArray(ref int pAttArray);
		[DispId(25)]
		void SetHighlightFlashTime(int miniSec);
		[DispId(26)]
		void ResetAllAttribute();
		[DispId(27)]
		void SetDrawAxis(int bDraw);
		[DispId(28)]
		void SetDrawBorder(int bDraw);
		[DispId(29)]
		void SetBorderColor([ComAliasName("stdole.OLE_COLOR")] uint color);
		[DispId(30)]
		void GetBmpSketch(ref int pBitmap, int width, int height, int bTextAndAtt, [ComAliasName("stdole.OLE_COLOR")] uint clrFront, [ComAliasName("stdole.OLE_COLOR")] uint clrBack);
		[DispId(31)]
		void SetTextHigh(short iTextHigh);
		[DispId(32)]
		void UpdateEdit();
		[DispId(33)]
		void FitSize();
		[DispId(34)]
		int GetEntityCount();
		[DispId(35)]
		int SubscribeAttChangeNotifyEx(ref int hWnd);
		[DispId(36)]
		int UnSubscribeAttChangeNotifyEx(ref int hWnd);
		/// <summary>
		/// sName and sValue are in/out BSTRs, so the marshaler replaces the caller's strings with
		/// what the object writes.
		/// </summary>
		[DispId(37)]
		int GetEntityInfoByIndex(int Index, [MarshalAs(UnmanagedType.BStr)] ref string sName, [MarshalAs(UnmanagedType.BStr)] ref string sValue);
		[DispId(38)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetEntityInfoByName([MarshalAs(UnmanagedType.BStr)] string sName);
		[DispId(39)]
		int SetEntityInfoByIndex(int Index, [MarshalAs(UnmanagedType.BStr)] string enValue);
		[DispId(40)]
		int SetEntityInfoByName([MarshalAs(UnmanagedType.BStr)] string enName, [MarshalAs(UnmanagedType.BStr)] string enValue);
		[DispId(41)]
		void StartFirstEditAttr();
		[DispId(42)]
		void SortEntsByName([MarshalAs(UnmanagedType.BStr)] string strNameList);
		[DispId(43)]
		int SetEntityColor([MarshalAs(UnmanagedType.BStr)] string sName, [ComAliasName("stdole.OLE_COLOR")] uint iColor);
		[DispId(44)]
		int SetGAJJTStream(ref int szStream, int iCount);
		[DispId(45)]
		int SetTextValue([MarshalAs(UnmanagedType.BStr)] string sName, [MarshalAs(UnmanagedType.BStr)] string sValue);
		/// <summary>
		/// -552 is the standard OLE DISPID_ABOUTBOX identifier.
		/// </summary>
		[DispId(-552)]
		void AboutBox();
	}
	#endregion

      #region PelroTix Delegates
		/// <summary>
		/// ComVisible(false) keeps these delegates out of COM; their parameter lists follow the
		/// event methods below so handlers can be attached to them.
		/// </summary>
		[ComVisible(false)]
		public delegate void _DDalvoTecEvents4_DblClickEventHandler();
		/// <summary>
		/// bContinue is passed by reference, so a handler's write reaches the object that raised
		/// the event.
		/// </summary>
		[ComVisible(false)]
		public delegate void _DDalvoTecEvents4_EditChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string sName, [MarshalAs(UnmanagedType.BStr)] string sValue, ref int bContinue);
		[ComVisible(false)]
		public delegate void _DDalvoTecEvents4_BeforeEditEventHandler([MarshalAs(UnmanagedType.BStr)] string strName, [MarshalAs(UnmanagedType.BStr)] string strValue, ref int bContinue);
      #endregion

	#region PelroTix _DDalvoTecEvents4
	/// <summary>
	/// A sink only receives these calls if this Guid and the DispIds below match what the object
	/// fires.
	/// </summary>
	[Guid("0C353E7E-C438-42CA-9F33-91379C7CA21F")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _DDalvoTecEvents4
	{
		/// <summary>
		/// -601 is the standard OLE DISPID_DBLCLICK stock event identifier.
		/// </summary>
		[DispId(-601)]
		void DblClick();

		[DispId(1)]
		void EditChanged([MarshalAs(UnmanagedType.BStr)] string sName, [MarshalAs(UnmanagedType.BStr)] string sValue, ref int bContinue);

		/// <summary>
		/// Same signature as EditChanged, so bContinue is likewise written back to the caller.
		/// </summary>
		[DispId(2)]
		void BeforeEdit([MarshalAs(UnmanagedType.BStr)] string strName, [MarshalAs(UnmanagedType.BStr)] string strValue, ref int bContinue);
	}
	#endregion
}
