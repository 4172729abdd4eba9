using System.Collections.Generic;

namespace BriraLin.RAC.Core.Utilititys
{
    /// <summary>
    /// The state of each ribbon tab's items: the screen they serve.
    /// </summary>
    public class RibbonGroupManager
    {
        private static readonly RibbonGroupManager _current = new RibbonGroupManager();
        private readonly Dictionary<string, RibbonItemState> _states = new Dictionary<string, RibbonItemState>();

        public static RibbonGroupManager Current
        {
            get { return _current; }
        }

        public void SetStateOfItems(RibbonItemState state, string tabName)
        {
            _states[tabName] = state;
        }

        /// <summary>
        /// The tab's state; null before one is set.
        /// </summary>
        public RibbonItemState? GetStateOfItems(string tabName)
        {
            RibbonItemState state;
            return _states.TryGetValue(tabName, out state) ? state : (RibbonItemState?)null;
        }
    }
}
