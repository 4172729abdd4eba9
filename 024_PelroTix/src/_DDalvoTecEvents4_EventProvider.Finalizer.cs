namespace PelroTix
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The cleanup that Dispose and the finalizer share: every sink still advised is unadvised and
	/// the connection point is released.
	/// </summary>
	internal sealed partial class _DDalvoTecEvents4_EventProvider
	{
		~_DDalvoTecEvents4_EventProvider()
		{
			Cleanup();
		}

		private void Cleanup()
		{
			lock (this)
			{
				try
				{
					if (m_ConnectionPoint != null)
					{
						foreach (_DDalvoTecEvents4_SinkHelper pSink in m_aEventSinkHelpers)
						{
							m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
						}
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
				}
				catch (Exception)
				{
					// The control may be gone already; a finalizer must not throw.
				}
			}
		}
	}
}
