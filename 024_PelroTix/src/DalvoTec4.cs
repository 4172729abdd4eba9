namespace PelroTix
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// The coclass interface of the control: the dispatch interface with its events, created as
	/// DalvoTec4Class.
	/// </summary>
	[ComImport, Guid("E3CA5D99-25D8-4115-8E6E-7E34F16E2B4F"), CoClass(typeof(DalvoTec4Class))]
	public interface DalvoTec4 : _DDalvoTec4, _DDalvoTecEvents4_Event
	{
	}
}
