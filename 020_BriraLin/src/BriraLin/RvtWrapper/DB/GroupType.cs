/*
 * Wraps a Revit group type as an ElementType that implements IGroupType, and adds only a typed
 * view of the underlying element.
 */
using Autodesk.Revit.DB;

using RvtGroupType = Autodesk.Revit.DB.GroupType;

namespace BriraLin.RvtWrapper.DB
{
    #region Class GroupType implementation

    [TypeMatcher(typeof(RvtGroupType), typeof(Core.DB.IGroupType), typeof(GroupType))]
    internal class GroupType : ElementType,
        Core.DB.IGroupType
    {
        #region Construction
        /// <summary>
        /// This attribute stops the JIT from inlining the constructor into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GroupType(RvtGroupType groupType) : base(groupType) {}
        #endregion
        #region Private attributes

        internal RvtGroupType RvtGroupType { get { return (RvtGroupType) RvtElement; } }

        #endregion
    }
    #endregion
}
