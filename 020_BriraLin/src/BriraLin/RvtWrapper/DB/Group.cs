/*
 * Wraps a Revit group behind IGroup; every member reads through RvtGroup to the live Revit object
 * and hands back new wrapper objects, so group types, locations and member ids cross the boundary
 * as wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using GroupTypes;

namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Group), typeof(BriraLin.RvtWrapper.Core.DB.IGroup), typeof(BriraLin.RvtWrapper.DB.Group))]
	public class Group : Element, IGroup
	{
		public Group(Autodesk.Revit.DB.Group group)
		    : base(group)
		{
		}

		protected Group()
		{
		}

		public Autodesk.Revit.DB.Group RvtGroup
		{
			get { return (Autodesk.Revit.DB.Group)RvtElement; }
		}

		public override ILocation Location
		{
			get { return new Location(this.RvtGroup.Location); }
		}

		public virtual IGroupType GroupType
		{
			get { return new GroupTypeWrapper(this.RvtGroup.GroupType); }
			// GetRvtItem casts the value to GroupTypeWrapper, so assigning an IGroupType from any
			// other implementation throws InvalidCastException.
			set { this.RvtGroup.GroupType = GroupTypeWrapper.GetRvtItem(value); }
		}

		public IList<IElementId> GetMemberIds()
		{
			// A null or no-longer-valid group, for example one already deleted, yields null rather
			// than an empty list, so callers must check for null.
			if (RvtGroup == null || !RvtGroup.IsValidObject)
				return null;
			IList<Autodesk.Revit.DB.ElementId> rvtMemberIds = RvtGroup.GetMemberIds();
			IList<IElementId> elementIdList = new List<IElementId>();
			using (IEnumerator<Autodesk.Revit.DB.ElementId> enumerator = rvtMemberIds.GetEnumerator())
			{
				while (enumerator.MoveNext())
					elementIdList.Add(new BriraLin.RvtWrapper.DB.ElementId(enumerator.Current));
			}
			return elementIdList;
		}

		public ICollection<IElementId> UngroupMembers()
		{
			if (RvtGroup == null || !RvtGroup.IsValidObject)
				return null;
			// Uses the same guard as GetMemberIds, then wraps each id that Revit returns from
			// ungrouping into a new list.
			return RvtGroup.UngroupMembers().Select<Autodesk.Revit.DB.ElementId, IElementId>(rvtElementId => new BriraLin.RvtWrapper.DB.ElementId(rvtElementId)).ToList<IElementId>();
		}
	}
}
