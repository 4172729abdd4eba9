/*
 * Presents a Revit LeaderArray as the core ILeaderArray and as an enumerable of leaders.
 * Enumeration walks a list of Leader wrappers built once in the constructor. get_Item, IsEmpty and
 * Size query the Revit array each time they are called. The parameterless constructor starts with
 * an empty Revit array and an empty list.
 */
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.DB
{
    internal class LeaderArray : Core.DB.ILeaderArray, IEnumerable<Core.DB.ILeader>
    {
        #region Private fields

        /// <summary>
        /// Wrappers filled at construction; nothing here adds to it afterwards.
        /// </summary>
        private readonly IList<Core.DB.ILeader> _objects;

        private Autodesk.Revit.DB.LeaderArray _leaderArray;

        #endregion

        #region Constructors

        public LeaderArray()
        {
            RvtLeaderArray = new Autodesk.Revit.DB.LeaderArray();

            _objects = new List<Core.DB.ILeader>();
        }

        public LeaderArray(Autodesk.Revit.DB.LeaderArray leaderArray)
        {
            RvtLeaderArray = leaderArray;

            _objects = new List<Core.DB.ILeader>();

            foreach (Autodesk.Revit.DB.Leader leader in leaderArray)
            {
                // One wrapper per Revit leader, in the Revit array's order.
                _objects.Add(new Leader(leader));
            }
        }

        #endregion


        #region IEnumerable<ILeader> implementation

        public IEnumerator<Core.DB.ILeader> GetEnumerator()
	    {
	        return _objects.GetEnumerator();
	    }

	    IEnumerator IEnumerable.GetEnumerator()
	    {
	        return GetEnumerator();
	    }

        #endregion


        #region ILeaderArray Properties

        public Core.DB.ILeader get_Item(int index)
        {
            // Wraps the Revit leader at this index anew on each call, separate from the list used
            // for enumeration.
            return new Leader(RvtLeaderArray[index]);
        }

        public bool IsEmpty
        {
            get { return RvtLeaderArray.IsEmpty; }
        }

        public int Size
        {
            get { return RvtLeaderArray.Size; }
        }

        #endregion


        #region Implementation properties

        public Autodesk.Revit.DB.LeaderArray RvtLeaderArray
        {
            get { return _leaderArray; }
            private set { _leaderArray = value; }
        }

        #endregion
    }
}
