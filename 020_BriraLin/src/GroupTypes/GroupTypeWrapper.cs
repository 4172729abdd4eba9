/*
 * Wraps a Revit GroupType as IGroupType on top of the ElementType wrapper; Group builds one when a
 * group's type is read and calls GetRvtItem when one is assigned.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace GroupTypes
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.GroupType), typeof(BriraLin.RvtWrapper.Core.DB.IGroupType), typeof(GroupTypes.GroupTypeWrapper))]
	class GroupTypeWrapper : BriraLin.RvtWrapper.DB.ElementType, IGroupType
	{
		public GroupTypeWrapper(Autodesk.Revit.DB.GroupType groupType)
			: base(groupType)
		{
		}

		protected GroupTypeWrapper()
		{
		}

		internal Autodesk.Revit.DB.GroupType RvtGroupType
		{
			get { return (Autodesk.Revit.DB.GroupType)this.RvtElementType; }
		}

		internal static Autodesk.Revit.DB.GroupType GetRvtItem(IGroupType groupType)
		{
			// This is a hard cast: null throws NullReferenceException, and any other IGroupType
			// implementation throws InvalidCastException.
			return ((GroupTypeWrapper)groupType).RvtGroupType;
		}
	}
}
