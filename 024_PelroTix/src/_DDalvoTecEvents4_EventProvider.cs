namespace PelroTix
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections;

	#region _DDalvoTecEvents4_Event interface
	internal interface _DDalvoTecEvents4_Event 
	{
		void add_DblClick(_DDalvoTecEvents4_DblClickEventHandler handler);
		void remove_DblClick(_DDalvoTecEvents4_DblClickEventHandler handler);
		void add_EditChanged(_DDalvoTecEvents4_EditChangedEventHandler handler);
		void remove_EditChanged(_DDalvoTecEvents4_EditChangedEventHandler handler);
		void add_BeforeEdit(_DDalvoTecEvents4_BeforeEditEventHandler handler);
		void remove_BeforeEdit(_DDalvoTecEvents4_BeforeEditEventHandler handler);
	};
	#endregion

	#region _DDalvoTecEvents4_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed partial class _DDalvoTecEvents4_EventProvider : _DDalvoTecEvents4_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
		private System.Collections.ArrayList m_aEventSinkHelpers = null;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid IID_Event = new Guid(0x0c353e7e, 0xc438, 0x42ca, 0x9f, 0x33, 0x91, 0x37, 0x9c, 0x7c, 0xa2, 0x1f);
			
			// A failing HRESULT surfaces as an exception before m_ConnectionPoint is set, so the
			// next add retries Init.
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_Event, out pCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
		
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_DblClick(_DDalvoTecEvents4_DblClickEventHandler handler)
		{
			_DDalvoTecEvents4_SinkHelper pSink;
			int dwCookie;
			
			// Adds and removes share the list and connection point, so they are serialized on this
			// instance.
			lock(this)
			{
				// The connection point is fetched lazily on the first add, or again after the last
				// handler was removed.
				if(m_ConnectionPoint == null)
					Init();
			
				pSink = new _DDalvoTecEvents4_SinkHelper();
				
				// Each handler gets its own sink and cookie, so removing one handler unadvises
				// only that sink.
				m_ConnectionPoint.Advise(pSink, out dwCookie);

				pSink.m_dwCookie = dwCookie;
				pSink.m_DblClickDelegate = handler;

				m_aEventSinkHelpers.Add(pSink);
			}
		}

		public void remove_DblClick(_DDalvoTecEvents4_DblClickEventHandler handler)
		{
			lock(this)
			{
				// Removing when nothing is connected does nothing.
				if(m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
										
					for(int index=0; index < nCount; index++)
					{
						_DDalvoTecEvents4_SinkHelper pSink = (_DDalvoTecEvents4_SinkHelper)(m_aEventSinkHelpers[index]);
						
						// Only the first matching sink is removed, so a handler added twice needs
						// two removals.
						if(pSink.m_DblClickDelegate != null && pSink.m_DblClickDelegate.Equals(handler))
						{
							//Call interface here to remove the interface pointer here
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(pSink.m_dwCookie);

							// nCount was taken before RemoveAt, so 1 means the list is now empty.
							// The connection point is shared by all three event kinds, so it is
							// released only when no handler of any kind remains.
							if(nCount == 1)
							{
								//It is removing the only one
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								// Nulling both fields makes the next add run Init again and fetch
								// a fresh connection point and list.
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}	
		}

		public void add_EditChanged(_DDalvoTecEvents4_EditChangedEventHandler handler)
		{
			_DDalvoTecEvents4_SinkHelper pSink;
			int dwCookie;
			
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
			
				pSink = new _DDalvoTecEvents4_SinkHelper();
				
				m_ConnectionPoint.Advise(pSink, out dwCookie);

				pSink.m_dwCookie = dwCookie;
				pSink.m_EditChangedDelegate = handler;

				m_aEventSinkHelpers.Add(pSink);
			}
		}

		public void remove_EditChanged(_DDalvoTecEvents4_EditChangedEventHandler handler)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
										
					for(int index=0; index < nCount; index++)
					{
						_DDalvoTecEvents4_SinkHelper pSink = (_DDalvoTecEvents4_SinkHelper)(m_aEventSinkHelpers[index]);
						
						if(pSink.m_EditChangedDelegate != null && pSink.m_EditChangedDelegate.Equals(handler))
						{
							//Call interface here to remove the interface pointer here
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(pSink.m_dwCookie);

							if(nCount == 1)
							{
								//It is removing the only one
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}	
		}

		public void add_BeforeEdit(_DDalvoTecEvents4_BeforeEditEventHandler handler)
		{
			_DDalvoTecEvents4_SinkHelper pSink;
			int dwCookie;
			
			lock(this)
			{
				if(m_ConnectionPoint == null)
					Init();
			
				pSink = new _DDalvoTecEvents4_SinkHelper();
				
				m_ConnectionPoint.Advise(pSink, out dwCookie);

				pSink.m_dwCookie = dwCookie;
				pSink.m_BeforeEditDelegate = handler;

				m_aEventSinkHelpers.Add(pSink);
			}
		}

		public void remove_BeforeEdit(_DDalvoTecEvents4_BeforeEditEventHandler handler)
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
										
					for(int index=0; index < nCount; index++)
					{
						_DDalvoTecEvents4_SinkHelper pSink = (_DDalvoTecEvents4_SinkHelper)(m_aEventSinkHelpers[index]);
						
						if(pSink.m_BeforeEditDelegate != null && pSink.m_BeforeEditDelegate.Equals(handler))
						{
							//Call interface here to remove the interface pointer here
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(pSink.m_dwCookie);

							if(nCount == 1)
							{
								//It is removing the only one
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}	
		}

		/// <summary>
		/// No connection is made here; it waits for the first handler. pcpc must implement
		/// IConnectionPointContainer or the cast throws.
		/// </summary>
		public _DDalvoTecEvents4_EventProvider(object pcpc)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pcpc;
		}

		public void Dispose()
		{
			// Runs the finalizer's cleanup now, then stops it from running a second time.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
