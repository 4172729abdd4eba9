/*
 * Receives calls on the control's COM event interface and forwards each one to the matching Raise
 * method on the parent wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace AxPelroTix
{
	[ClassInterface(ClassInterfaceType.None)]
	public class AxDalvoTec4EventMulticaster : PelroTix._DDalvoTecEvents4 
	{
		AxDalvoTec4 parent;

		public AxDalvoTec4EventMulticaster(AxDalvoTec4 parent) 
		{
			this.parent = parent;
		}


		public virtual void DblClick() 
		{
			parent.RaiseOnDblClick(parent, new System.EventArgs());
		}

		public virtual void EditChanged(string sName, string sValue, ref int bContinue) 
		{
			// The incoming bContinue goes into the event object so handlers can read it and change
			// it.
			_DDalvoTecEvents4_EditChangedEvent e = new _DDalvoTecEvents4_EditChangedEvent(sName, sValue, bContinue);
			parent.RaiseOnEditChanged(parent, e);
			// Copying the handler's value back through ref lets the COM caller see the decision.
			bContinue = e.bContinue;
		}

		public virtual void BeforeEdit(string strName, string strValue, ref int bContinue) 
		{
			_DDalvoTecEvents4_BeforeEditEvent e = new _DDalvoTecEvents4_BeforeEditEvent(strName, strValue, bContinue);
			parent.RaiseOnBeforeEdit(parent, e);
			// Same copy-back as in EditChanged.
			bContinue = e.bContinue;
		}
	}

}
