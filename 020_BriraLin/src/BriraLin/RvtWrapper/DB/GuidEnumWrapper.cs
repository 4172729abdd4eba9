/*
 * Holds a Revit GuidEnum behind IGuidEnum; the public constructor builds one from a Guid, the
 * internal one adopts an existing instance, and Guid reads the value back.
 */
using System;
using BriraLin.RvtWrapper.Core.DB;
using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
	public class GuidEnumWrapper : IGuidEnum
	{
		private GuidEnum m_guidEnum;

		internal GuidEnum RvtItem
		{
			get { return this.m_guidEnum; }
			private set { this.m_guidEnum = value; }
		}

		internal GuidEnumWrapper(GuidEnum guidEnum)
		{
			this.RvtItem = guidEnum;
		}

		public GuidEnumWrapper(Guid guid)
		{
			this.RvtItem = new GuidEnum(guid);
		}

		public Guid Guid
		{
			get { return this.RvtItem.Guid; }
		}
	}
}
