/*
 * Bridges .NET event subscriptions to a COM object's connection point. The constructor stores the
 * object's connection point container, and the first handler added to any of the three events
 * looks up the connection point. Each added handler gets its own sink helper, registered with
 * Advise; the cookie it returns is kept on that sink. Removing a handler finds its sink, calls
 * Unadvise with that cookie, and releases the connection point once the last sink is gone.
 */
namespace PelroTix
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections;

	#region _DDalvoTecEvents4_Event interface
	/// <summary>
	/// The attribute pairs this event interface with the COM source interface and names the
	/// provider class that implements its events.
	/// </summary>
	[ComEventInterface(typeof(_DDalvoTecEvents4), typeof(_DDalvoTecEvents4_EventProvider)), ComVisible(false)]
	public interface _DDalvoTecEvents4_Event 
	{
		event _DDalvoTecEvents4_DblClickEventHandler DblClick;
		event _DDalvoTecEvents4_EditChangedEventHandler EditChanged;
		event _DDalvoTecEvents4_BeforeEditEventHandler BeforeEdit;
	};
	#endregion

	#region _DDalvoTecEvents4_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed partial class _DDalvoTecEvents4_EventProvider : _DDalvoTecEvents4_Event, IDisposable
	{
		/// <summary>
		/// Stays null until the first handler is added, and is reset to null after the last one is
		/// removed.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
		/// <summary>
		/// Holds the sinks of all three events in one list, so counts below span every event, not
		/// just one.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers = null;

		/// <summary>
		/// Requires the container from the constructor, and is called under the lock whenever the
		/// connection point is null.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid IID_Event = new Guid(0x0c353e7e, 0xc438, 0x42ca, 0x9f, 0x33, 0x91, 0x37, 0x9c, 0x7c, 0xa2, 0x1f);
			
			// The GUID names the outgoing interface whose connection point is requested.
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_Event, out pCP);
			m_ConnectionPoint = pCP;
		
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _DDalvoTecEvents4_DblClickEventHandler DblClick
		{
		add
		{
			_DDalvoTecEvents4_SinkHelper pSink;
			int dwCookie;
			
			lock(this)
			{
				// A handler added after all earlier ones were removed comes back here and looks up
				// a fresh connection point.
				if(m_ConnectionPoint == null)
					Init();
			
				pSink = new _DDalvoTecEvents4_SinkHelper();
				
				// Adding the same delegate twice creates two sinks with two cookies, and each
				// needs its own remove.
				m_ConnectionPoint.Advise(pSink, out dwCookie);

				pSink.m_dwCookie = dwCookie;
				pSink.m_DblClickDelegate = value;

				m_aEventSinkHelpers.Add(pSink);
			}
		}

		remove
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
										
					for(int index=0; index < nCount; index++)
					{
						_DDalvoTecEvents4_SinkHelper pSink = (_DDalvoTecEvents4_SinkHelper)(m_aEventSinkHelpers[index]);
						
						// A handler that matches no sink is ignored, so the list and connection
						// point stay unchanged.
						if(pSink.m_DblClickDelegate != null && pSink.m_DblClickDelegate.Equals(value))
						{
							//Call interface here to remove the interface pointer here
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(pSink.m_dwCookie);

							// nCount was read before RemoveAt, so 1 means the list is now empty.
							// With two sinks, the first removal leaves one, and only the second
							// releases the connection point.
							if(nCount == 1)
							{
								//It is removing the only one
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Stops after the first match, so only one sink per remove is
							// detached, and the loop never reads past the shortened list.
							break;
						}
					}
				}
			}	
		}
		}

		/// <summary>
		/// Same add and remove steps as DblClick, keyed on the EditChanged delegate of each sink.
		/// </summary>
		public event _DDalvoTecEvents4_EditChangedEventHandler EditChanged
		{
		add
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
				pSink.m_EditChangedDelegate = value;

				m_aEventSinkHelpers.Add(pSink);
			}
		}

		remove
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
										
					for(int index=0; index < nCount; index++)
					{
						_DDalvoTecEvents4_SinkHelper pSink = (_DDalvoTecEvents4_SinkHelper)(m_aEventSinkHelpers[index]);
						
						if(pSink.m_EditChangedDelegate != null && pSink.m_EditChangedDelegate.Equals(value))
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
		}

		/// <summary>
		/// Same add and remove steps as DblClick, keyed on the BeforeEdit delegate of each sink.
		/// </summary>
		public event _DDalvoTecEvents4_BeforeEditEventHandler BeforeEdit
		{
		add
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
				pSink.m_BeforeEditDelegate = value;

				m_aEventSinkHelpers.Add(pSink);
			}
		}

		remove
		{
			lock(this)
			{
				if(m_aEventSinkHelpers != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
										
					for(int index=0; index < nCount; index++)
					{
						_DDalvoTecEvents4_SinkHelper pSink = (_DDalvoTecEvents4_SinkHelper)(m_aEventSinkHelpers[index]);
						
						if(pSink.m_BeforeEditDelegate != null && pSink.m_BeforeEditDelegate.Equals(value))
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
		}

		/// <summary>
		/// The cast throws InvalidCastException if the object does not implement
		/// IConnectionPointContainer.
		/// </summary>
		public _DDalvoTecEvents4_EventProvider(object pcpc)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pcpc;
		}

		public void Dispose()
		{
			this.Cleanup();
			// The runtime then skips any finalizer for this instance.
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
