/*
 * Holds a local rule as settable properties with no behaviour: an id, text fields, a list of
 * condition strings and a double.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Rules
{
    public class LocalRule
    {
        #region Properties
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ComponentName { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public IList<string> Condition { get; set; }

        public double Value2Set { get; set; }
        #endregion
    }
}
