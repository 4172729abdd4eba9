using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxPelroTix
{
	/// <summary>
	/// Windows Forms host of the graphics control (CLSID 9976AF34-…): its methods forward to the
	/// control's dispatch interface PelroTix._DDalvoTec4 and its events come back through
	/// AxDalvoTec4EventMulticaster. The members the hosts use that the dispatch interface has no
	/// counterpart for (FileName read back, OLEDragMode) are kept by this wrapper.
	/// </summary>
	[AxHost.Clsid("{9976af34-da3b-4bfb-acad-c183e0ccb97f}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("DblClick")]
	public class AxDalvoTec4 : AxHost
	{
		private PelroTix._DDalvoTec4 ocx;
		private AxDalvoTec4EventMulticaster eventMulticaster;
		private AxHost.ConnectionPointCookie cookie;
		private string fileName;

		public AxDalvoTec4()
			: base("9976af34-da3b-4bfb-acad-c183e0ccb97f")
		{
		}

		public event EventHandler DblClick;
		public event _DDalvoTecEvents4_EditChangedEventHandler EditChanged;
		public event _DDalvoTecEvents4_BeforeEditEventHandler BeforeEdit;

		/// <summary>
		/// The drawing file shown; setting it hands the name to the control.
		/// </summary>
		[Browsable(false)]
		public string FileName
		{
			get { return fileName; }
			set
			{
				if (ocx == null)
					throw new InvalidActiveXStateException("FileName", ActiveXInvokeKind.PropertySet);
				ocx.SetGAJJTName(value);
				fileName = value;
			}
		}

		public OLEDragConstants OLEDragMode { get; set; }

		/// <summary>
		/// Puts the control back to its initial state.
		/// </summary>
		public virtual void Reset()
		{
			if (ocx == null)
				throw new InvalidActiveXStateException("Reset", ActiveXInvokeKind.MethodInvoke);
			ocx.SetInit();
		}

		/// <summary>
		/// The drawing's entity at this index.
		/// </summary>
		public virtual DalvoTec4Entity get_Item(int index)
		{
			if (ocx == null)
				throw new InvalidActiveXStateException("Item", ActiveXInvokeKind.PropertyGet);
			return new DalvoTec4Entity(ocx, index);
		}

		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxDalvoTec4EventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(PelroTix._DDalvoTecEvents4));
			}
			catch (Exception)
			{
			}
		}

		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (PelroTix._DDalvoTec4)GetOcx();
			}
			catch (Exception)
			{
			}
		}

		internal void RaiseOnDblClick(object sender, EventArgs e)
		{
			if (DblClick != null)
				DblClick(sender, e);
		}

		internal void RaiseOnEditChanged(object sender, _DDalvoTecEvents4_EditChangedEvent e)
		{
			if (EditChanged != null)
				EditChanged(sender, e);
		}

		internal void RaiseOnBeforeEdit(object sender, _DDalvoTecEvents4_BeforeEditEvent e)
		{
			if (BeforeEdit != null)
				BeforeEdit(sender, e);
		}
	}

	/// <summary>
	/// One entity (dimension text) of the drawing, addressed by its index in the control.
	/// </summary>
	public class DalvoTec4Entity
	{
		private readonly PelroTix._DDalvoTec4 ocx;
		private readonly int index;

		internal DalvoTec4Entity(PelroTix._DDalvoTec4 ocx, int index)
		{
			this.ocx = ocx;
			this.index = index;
		}

		/// <summary>
		/// The entity's value as the control holds it.
		/// </summary>
		public string ID
		{
			get
			{
				string name = null, value = null;
				ocx.GetEntityInfoByIndex(index, ref name, ref value);
				return value;
			}
			set { ocx.SetEntityInfoByIndex(index, value); }
		}

		/// <summary>
		/// Sets the text the control shows for this entity.
		/// </summary>
		public void set_Value(string value)
		{
			string name = null, current = null;
			ocx.GetEntityInfoByIndex(index, ref name, ref current);
			ocx.SetTextValue(name, value);
		}
	}

	public enum OLEDragConstants
	{
		thrOLEDragManual = 0,
		thrOLEDragAutomatic = 1
	}

	public delegate void _DDalvoTecEvents4_EditChangedEventHandler(object sender, _DDalvoTecEvents4_EditChangedEvent e);

	public delegate void _DDalvoTecEvents4_BeforeEditEventHandler(object sender, _DDalvoTecEvents4_BeforeEditEvent e);

	/// <summary>
	/// An edited entity: its name (the section it belongs to) and new value. bContinue goes back to
	/// the control; zero stops the edit.
	/// </summary>
	public class _DDalvoTecEvents4_EditChangedEvent
	{
		public string sName;
		public string sValue;
		public int bContinue;

		public _DDalvoTecEvents4_EditChangedEvent(string sName, string sValue, int bContinue)
		{
			this.sName = sName;
			this.sValue = sValue;
			this.bContinue = bContinue;
		}

		public string section { get { return sName; } }

		public string ID { get { return sValue; } }

		public bool cancel
		{
			get { return bContinue == 0; }
			set { bContinue = value ? 0 : 1; }
		}
	}

	/// <summary>
	/// An edit about to start, with the same meaning of the fields as an edit done.
	/// </summary>
	public class _DDalvoTecEvents4_BeforeEditEvent
	{
		public string strName;
		public string strValue;
		public int bContinue;

		public _DDalvoTecEvents4_BeforeEditEvent(string strName, string strValue, int bContinue)
		{
			this.strName = strName;
			this.strValue = strValue;
			this.bContinue = bContinue;
		}

		public string section { get { return strName; } }

		public string ID { get { return strValue; } }

		public bool cancel
		{
			get { return bContinue == 0; }
			set { bContinue = value ? 0 : 1; }
		}
	}
}
